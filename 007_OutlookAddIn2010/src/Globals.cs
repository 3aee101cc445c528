/*
 * Static slots for the add-in's ThisAddIn and ThisRibbonCollection.
 */
namespace OutlookAddIn2010
{
    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;
        private static ThisRibbonCollection _ThisRibbonCollection;
    }
}
