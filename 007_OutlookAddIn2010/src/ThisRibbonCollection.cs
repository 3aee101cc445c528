using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace OutlookAddIn2010
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal RibbonPortal Ribbon1
        {
            get { return this.GetRibbon<RibbonPortal>(); }
        }

        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }

        internal ThisRibbonCollection this[Inspector inspector]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector); }
        }

        internal ThisRibbonCollection this[Explorer explorer]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(explorer); }
        }
	}
}
