namespace Chart {
    using System;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using EnvDTE;

    class small_marking {
        public float smallMarkingBegin;
        public float smallMarking;
        public float smallMarkingEnd;
    }

    class text_marking {
        public string text;
        public float markingBegin;
        public float marking;
        public float markingEnd;
    }

    class save_marking {
        public int minMark;
        public int maxMark;
        public float countBetweens;
        public int values;
        public List<PointFloat> points = new List<PointFloat>();
    }

    class PointFloat {
        public float X;
        public string text;
    }

    public class Point{
        public int X;
        public int Y;
    }

    public class CSeries{
        public string Name;
        public Color cl;
        public List<Point> SeriesData = new List<Point>();
        public int pointCount;
    }

    class LogPoint{
        public List<Double> Log = new List<double>();
    }

    public class ChartDesigner : System.Windows.Forms.Design.ControlDesigner {
        public string folder;

        [DllImport("ole32.dll")]
        public static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable prot);

        [DllImport("ole32.dll")]
        public static extern int CreateBindCtx(int reserved, out UCOMIBindCtx ppbc);

        private DesignerVerbCollection verbs = new DesignerVerbCollection();

        public ChartDesigner(){
            // Verbs to the list
            verbs.Add(new DesignerVerb("Help...", new EventHandler(OnVerb)));
           
        }

        // Verb "Help..."
        public override DesignerVerbCollection Verbs {
            get {
                return verbs;
            }
        }

        protected void OnVerb(object sender, EventArgs e) {          
            bool openSolutionsOnly = true;
            List<_DTE> IDEs = GetIDEInstances(openSolutionsOnly);        
            string helpFile = FindHelpFile(IDEs, "ChartHelp.chm");                
            if(helpFile != null)
            {
                Help.ShowHelp(new Control(), helpFile);
            }
        }

        public static Hashtable GetRunningObjectTable(){
            Hashtable runningObjects = new Hashtable();
            int fetched;
            UCOMIRunningObjectTable runningObjectTable;
            UCOMIEnumMoniker monikerEnumerator;
            UCOMIMoniker[] monikers = new UCOMIMoniker[1];

            GetRunningObjectTable(0, out runningObjectTable);
            runningObjectTable.EnumRunning(out monikerEnumerator);
            monikerEnumerator.Reset();

            while(monikerEnumerator.Next(1, monikers, out fetched) == 0){
                UCOMIBindCtx ctx;
                CreateBindCtx(0, out ctx);

                string runningObjectName;
                monikers[0].GetDisplayName(ctx, null, out runningObjectName);

                object runningObjectVal;
                runningObjectTable.GetObject(monikers[0], out runningObjectVal);
                runningObjects[runningObjectName] = runningObjectVal;
            }
            return runningObjects;
        }

        // Get a list of Visual Studio instances.
        // Pass true to get only Visual Studio instances with a
        // solution open.
        public static List<_DTE> GetIDEInstances(bool openSolutionsOnly){
            List<_DTE> list = new List<_DTE>();
            Hashtable runningObjects = GetRunningObjectTable();
            IDictionaryEnumerator rotEnumerator = runningObjects.GetEnumerator();      
            
            while(rotEnumerator.MoveNext()){
                string candidateName = (string)rotEnumerator.Key;
                if(candidateName.StartsWith("!VisualStudio.DTE")){
                    _DTE ide = rotEnumerator.Value as _DTE;
                    if (ide != null){
                        // We want to return only Visual Studio instances
                        // that have a solution open.
                        if (openSolutionsOnly){
                            try {
                                string solutionFile = ide.Solution.FullName;
                                if (solutionFile != string.Empty) {
                                    list.Add(ide);
                                }
                            } catch { }
                        } else {
                            list.Add(ide);
                        }
                    }
                }
            }
            return list;
        }

        private string FindHelpFile(List<_DTE> IDEs, string helpFile){
            for(int k = 0; k < IDEs.Count; ++k){
                Solution solution = IDEs[k].Solution;
                for(int i = 1; i <= solution.Projects.Count; ++i) {                    
                    Project prj = solution.Projects.Item(i);  
                    if(prj.FullName == string.Empty) {
                        continue;
                    }
                    string source = System.IO.Path.GetDirectoryName(prj.FullName);        
                    string file = source + "\\..\\" + helpFile;
                    if(System.IO.File.Exists(file)) {
                        return file;
                    }
                }
            }
            return null;
        }
    }


    public interface IChart {
        void w_Version(out Version version);
        void Invalidate();
        void CreateSeries(string name, Color col);
        void CreateSeries(CSeries[] cSeries);
        bool RemoveSeries(string name);
        bool RemoveSeries(int indexSerie);
        void RemoveAllSeries();
        bool SetVariable(string name, int index, Point[] point);
        bool SetVariable(int indexSerie, int index, Point[] point);
        bool SetVariable(string name, int index, int[] point);
        bool SetVariable(int indexSerie, int index, int[] point);
        bool Add(string name, Point[] point);
        bool Add(int indexSerie, Point[] point);
        bool Add(string name, int[] point);
        bool Add(int indexSerie, int[] point);
        int GetSeriePointCount(int index);
        int GetSeriePointCount(string name);
        int GetPointCountMax();
        void ClearSerie(string name);
        void ClearSerie(int index);
        void ClearAllSeries();
        bool DelAllSeries(int count);
        bool DelPoint(string name, int count, int index);
        bool DelPoint(int indexSerie, int count, int index);
        bool DelFirstPoint(string name, int count);
        bool DelFirstPoint(int indexSerie, int count);
        void DrawToBitmap(int width, int height, out Bitmap bmp);
        void DrawToMetafile(int width, int height, EmfType emfType, out Metafile mf);

        bool Smoothing { get; set; }
        bool AutoRepaint { get; set; }
        bool AxisYScale { get; set; }
        bool AxisX { get; set; }
        bool AxisYAutoRange { get; set; }
        string Inscription { get; set; }
        string AxisXUnits { get; set; }
        int Min { get; set; }
        int Max { get; set; }
    }
}
