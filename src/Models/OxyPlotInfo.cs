/*
 * Describes a chart: Items is a public field holding label and color pairs, with three free text
 * values alongside.
 */
using System.Collections.Generic;
using OxyPlot;

namespace BOOSTER.Models
{
    public class OxyPlotInfo
    {
        public ICollection<OxyPlotItem> Items;
        public string info1 { get; set; }
        public string info2 { get; set; }
        public string info3 { get; set; }
    }
    public class OxyPlotItem
    {
        public string Label { get; set; }
        public OxyColor Color { get; set; }
    }
}
