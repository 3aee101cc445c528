// Stand-in for Microsoft.Office.Core (Office command bars): a context menu whose buttons raise
// Click when the host executes them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoControlType
    {
        msoControlButton = 1
    }

    public enum RibbonControlSize
    {
        RibbonControlSizeLarge = 1
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBar
    {
        public CommandBar(string name)
        {
            Name = name;
            Controls = new CommandBarControls();
            Enabled = true;
        }

        public string Name { get; }
        public bool Enabled { get; set; }
        public CommandBarControls Controls { get; }
    }

    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> _controls = new List<CommandBarControl>();

        public int Count
        {
            get { return _controls.Count; }
        }

        /// <summary>
        /// Each call appends a new CommandBarButton at the end, whatever Type or Before say, unlike
        /// Office, which creates the control type asked for and inserts it before the Before
        /// position.
        /// </summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            var control = new CommandBarButton();
            _controls.Add(control);
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return _controls.ToList().GetEnumerator();
        }
    }

    public class CommandBarControl
    {
        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
    }

    public class CommandBarButton : CommandBarControl
    {
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>
        /// The user picks the button.
        /// </summary>
        public void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}
