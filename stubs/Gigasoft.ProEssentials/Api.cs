// Stand-in for ProEssentials (Gigasoft): the one API call RSGraphView makes. It draws nothing.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Gigasoft.ProEssentials
{
    public static class Api
    {
        // hObject is the chart's window handle, as PeSpecial.HObject gives it.
        public static void PEvsetW(IntPtr hObject, int property, float[] values, int count)
        {
            Pe3do chart = (Pe3do)Control.FromHandle(hObject);
            chart.PeData.Values[property] = values.Take(count).ToArray();
        }
    }
}
