/*
 * Creating an instance sets each control suite's static Active localizer to a Chinese one, so the
 * change applies process-wide rather than to this object.
 */
using NetYiw.Usl.Core.Localization;
using NetYiw.Win.FastEditors.Controls;
using NetYiw.Win.FastGrid.Localization;
using NetYiw.Win.FastBars.Customization;
using NetYiw.Win.FastBars.Localization;
using NetYiw.Win.FastNavBar;
using NetYiw.Win.FastScheduler.Localization;
using NetYiw.Win.FastPrinting.Localization;
using NetYiw.Win.FastReports.Localization;
using NetYiw.Win.FastRichEdit.Localization;
using NetYiw.Win.FastTreeList.Localization;
using NetYiw.Win.FastVerticalGrid.Localization;

namespace Language
{
    public class Chinese
    {
        public Chinese()
        {
            Localizer.Active = new Editors_CN();
            GridLocalizer.Active = new Grid_CN();
            BarLocalizer.Active = new Bar_CN();
            BarLocalizer.Active.Customization = new BarsCustomizationLocalization_CN();
            NavBarLocalizer.Active = new NavBar_CN();
            SchedulerLocalizer.Active = new FastScheduler_CN();
            PreviewLocalizer.Active = new Printing_CN();
            ReportLocalizer.Active = new Reports_CN();
            TreeListLocalizer.Active = new TreeList_CN();
            VGridLocalizer.Active = new VerticalGrid_CN();
            // Rich edit goes through the generic FastLocalizer keyed by its string id type.
            FastLocalizer<FastRichEditStringId>.Active = new FastRichEditLocalizer_CN();
        }
    }
}
