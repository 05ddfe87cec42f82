using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace SubClassTextBoxMouseUpTester
{
    /// <summary>
    /// Hooks the window procedure of an existing text box so press and release messages can be
    /// reported without changing the control itself.
    /// </summary>
    public class TextBoxSubclass : NativeWindow
    {
        #region members

        /// <summary>
        /// Occurs when the mouse button is released over the text box
        /// </summary>
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        //The Windows Messages we want intercepting
        const int WM_LBUTTONDOWN = 0x201;
        const int WM_LBUTTONUP = 0x202;

        #endregion

        #region members

        TextBox textBox;

        #endregion

        #region Public:Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TextBoxSubclass(TextBox textBox, Control parent)
        {
            this.textBox = textBox;
            // The text box handle must already exist here; the hook lasts only as long as this
            // handle.
            this.AssignHandle(this.textBox.Handle);
        }
        /// <summary>
        /// Returns the lower word of an uint
        /// </summary>
        public static ushort LowWord(uint val)
        {
            // The cast keeps the low 16 bits, the x position, e.g. 0x00320014 gives 20.
            return (ushort)(val);
        }
        /// <summary>
        /// Returns the higher word of an uint
        /// </summary>
        public static ushort HighWord(uint val)
        {
            // Shifting right by 16 gives the y position, e.g. 0x00320014 gives 50.
            return (ushort)(val >> 16);
        }
        /// <summary>
        /// Overridden Windows Message Handler (WndProc)
        /// Intercepts and Decodes Windows Messages
        /// Raises Events corresponding to Windows Messages
        /// </summary>
        /// <param name="m">A Windows Message</param>
        protected override void WndProc(ref Message m)
        {
            ushort loword;
            ushort hiword;

            if (m.Msg == WM_LBUTTONDOWN)
            {
                // Only messages for the hooked text box are reported, with positions relative to
                // its client area.
                if (m.HWnd == textBox.Handle)
                {
                    if (this.MouseDown != null)
                    {
                        //get mouse x and y
                        loword = LowWord((uint)m.LParam);
                        hiword = HighWord((uint)m.LParam);

                        this.MouseDown(this.textBox,
                            new System.Windows.Forms.MouseEventArgs(
                            System.Windows.Forms.MouseButtons.Left,
                            0, (short)loword, (short)hiword, 0));
                    }
                }
            }
            else  if (m.Msg == WM_LBUTTONUP)
            {
                if (m.HWnd == textBox.Handle)
                {
                    if (this.MouseUp != null)
                    {
                        //get mouse x and y
                        loword = LowWord((uint)m.LParam);
                        hiword = HighWord((uint)m.LParam);

                        // The button is always reported as Left and the click count as 0, since
                        // the message carries no button information used here.
                        this.MouseUp(this.textBox,
                            new System.Windows.Forms.MouseEventArgs(
                            System.Windows.Forms.MouseButtons.Left,
                            0, (short)loword, (short)hiword, 0));
                    }
                }
            }
            // Every message is still passed on, so the text box keeps its normal behaviour after
            // an event is raised.
            base.WndProc(ref m);
        }

        #endregion
    }
}
