using System;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// A NumericUpDown that reports its arrow buttons. With CallBase the arrows also step the
    /// value as usual; without it only the events fire.
    /// </summary>
    public class NumericUpDnWithUpDnBtnEventHandlers : NumericUpDown
    {
        private bool callBase;

        public event EventHandler UpButtonClicked;
        public event EventHandler DownButtonClicked;

        public bool CallBase
        {
            get { return callBase; }
            set { callBase = value; }
        }

        public override void UpButton()
        {
            if (callBase)
            {
                base.UpButton();
            }
            if (UpButtonClicked != null)
            {
                UpButtonClicked(this, EventArgs.Empty);
            }
        }

        public override void DownButton()
        {
            if (callBase)
            {
                base.DownButton();
            }
            if (DownButtonClicked != null)
            {
                DownButtonClicked(this, EventArgs.Empty);
            }
        }
    }
}
