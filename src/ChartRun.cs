using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Chart {
    /// <summary>
    /// Holds the working values for placing the marks of one axis.
    /// </summary>
    struct Marking {
        public int iterator;
        public int value;
        public float valueFloat;
        public float coefic;
        public float points;
        public float distanceToBegin;
        public float countBetween;
    }    

    /// <summary>
    /// Spacing data for a marking segment: an integer and a float segment length, plus the count
    /// between marks.
    /// </summary>
    struct Multiple {
        public int segment;
        public float floatSegment;
        public float countBetween;
    }
}
