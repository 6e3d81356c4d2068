/*
 * Opens a window with one docked chart that shows two coloured series of eight integer readings,
 * then runs the application's message loop on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main()
    {
        Form form = new Form();
        form.Text = "Chart example";
        form.Size = new Size(700, 450);

        Chart.Chart chart = new Chart.Chart();
        chart.Dock = DockStyle.Fill;
        chart.AxisYAutoRange = true;
        chart.Inscription = "Temperature";
        chart.AxisXUnits = "hours";
        form.Controls.Add(chart);

        // Add looks series up by the names given here, so each series is created first.
        chart.CreateSeries("inside", Color.Red);
        chart.CreateSeries("outside", Color.Blue);
        chart.Add("inside", new int[] { 20, 21, 23, 24, 22, 21, 20, 19 });
        chart.Add("outside", new int[] { 5, 7, 12, 15, 14, 10, 6, 4 });

        Application.Run(form);
    }
}
