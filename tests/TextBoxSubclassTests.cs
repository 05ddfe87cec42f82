using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SubClassTextBoxMouseUpTester.Tests
{
    /// <summary>
    /// Tests the hook on its own, and through the tester window with a real mouse button.
    /// </summary>
    public class TextBoxSubclassTests
    {
        #region members

        /// <summary>
        /// Hands messages to the protected WndProc
        /// </summary>
        class Hook : TextBoxSubclass
        {
            public Hook(TextBox textBox, Control parent) : base(textBox, parent) { }

            public void Send(IntPtr hWnd, int msg, int lParam = 0x00320014)
            {
                Message m = Message.Create(hWnd, msg, IntPtr.Zero, (IntPtr)lParam);
                this.WndProc(ref m);
            }
        }

        #endregion

        #region Tests

        [Fact]
        public void RaisesDownThenUpWithThePointForTheHookedBoxOnly()
        {
            using (Form form = new Form())
            {
                TextBox textBox = new TextBox();
                form.Controls.Add(textBox);
                Hook hook = new Hook(textBox, form);
                List<string> seen = new List<string>();
                hook.MouseDown += (s, e) => seen.Add("Down " + e.X + "," + e.Y + " " + (s == textBox));
                hook.MouseUp += (s, e) => seen.Add("Up " + e.X + "," + e.Y + " " + (s == textBox));
                hook.Send(form.Handle, 0x201);
                hook.Send(form.Handle, 0x202);
                Assert.Empty(seen);
                hook.Send(textBox.Handle, 0x201);
                hook.Send(textBox.Handle, 0x202);
                // A release dragged out left of and above the box, at -24,-13
                hook.Send(textBox.Handle, 0x202, unchecked((int)0xFFF3FFE8));
                Assert.Equal(new[] { "Down 20,50 True", "Up 20,50 True", "Up -24,-13 True" }, seen);
            }
        }

        [Fact]
        public void Form1ShowsARealPressAndRelease()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                TextBox textBox = form.Controls.OfType<TextBox>().Single();
                Label label = form.Controls.OfType<Label>().Single();
                Pump(label, "-", 1000);
                Point point = textBox.PointToScreen(new Point(20, 5));
                Xdotool("mousemove " + point.X + " " + point.Y + " mousedown 1");
                Assert.Equal("MouseDown 20, 5", Pump(label, "MouseDown", 5000));
                Xdotool("mouseup 1");
                Assert.Equal("MouseUp 20, 5", Pump(label, "MouseUp", 5000));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Pumps messages until the label starts with the name, or the time runs out
        /// </summary>
        static string Pump(Label label, string name, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!label.Text.StartsWith(name) && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
            }
            return label.Text;
        }

        /// <summary>
        /// Runs xdotool, which moves and presses the real mouse
        /// </summary>
        static void Xdotool(string arguments)
        {
            Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }).WaitForExit();
        }

        #endregion
    }
}
