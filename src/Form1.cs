using System;
using System.Windows.Forms;

namespace SubClassTextBoxMouseUpTester
{
    /// <summary>
    /// Tester window: shows in a label what the hooked text box's events report.
    /// </summary>
    public class Form1 : Form
    {
        #region members

        TextBox textBox;
        Label label;
        TextBoxSubclass textBoxSubclass;

        #endregion

        #region Public:Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Form1()
        {
            this.Text = "TextBoxSubclass tester";
            this.textBox = new TextBox();
            this.textBox.SetBounds(10, 10, 200, 20);
            this.label = new Label();
            this.label.SetBounds(10, 40, 200, 20);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Hooks the text box once its handle exists
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.textBoxSubclass = new TextBoxSubclass(this.textBox, this);
            this.textBoxSubclass.MouseDown += (sender, args) => this.Report("MouseDown", args);
            this.textBoxSubclass.MouseUp += (sender, args) => this.Report("MouseUp", args);
        }

        /// <summary>
        /// Shows the event's name and point in the label
        /// </summary>
        void Report(string name, MouseEventArgs e)
        {
            this.label.Text = name + " " + e.X + ", " + e.Y;
        }

        #endregion
    }
}
