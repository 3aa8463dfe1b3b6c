/*
 * A spin-button control with no editable text that turns each up or down press into a ButtonClick
 * event carrying which arrow was pressed. Presses are posted to the control's message queue and
 * raised from there, and UpdateEditText is left empty so no text is ever rewritten.
 */
using System;
using System.Windows.Forms;

namespace CSSEditor
{
    internal class UpDownButtons : UpDownBase
    {
        public override void DownButton()
        {
            // Queued with BeginInvoke, so subscribers run after the base class finishes handling
            // the press.
            this.BeginInvoke((MethodInvoker)DownButtonClick);
        }

        public override void UpButton()
        {
            this.BeginInvoke((MethodInvoker)UpButtonClick);
        }

        protected override void UpdateEditText()
        {
        }

        public event EventHandler<UpDownButtonClickEventArgs> ButtonClick;

        private void OnButtonClieck(UpDownButtonType buttonType)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, new UpDownButtonClickEventArgs(buttonType));
            }
        }

        private void DownButtonClick()
        {
            OnButtonClieck(UpDownButtonType.Down);
        }

        private void UpButtonClick()
        {
            OnButtonClieck(UpDownButtonType.Up);
        }
    }

    internal class UpDownButtonClickEventArgs : EventArgs
    {
        private readonly UpDownButtonType _buttonType;

        public UpDownButtonClickEventArgs(UpDownButtonType buttonType)
        {
            _buttonType = buttonType;
        }

        public UpDownButtonType ButtonType
        {
            get
            {
                return _buttonType;
            }
        }
    }
}
