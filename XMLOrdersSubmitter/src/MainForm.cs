/*
 * Builds a window with one button per fulfilment mode; clicking a button opens that mode's screen
 * as a modeless window owned by this one.
 */
using System;
using System.Windows.Forms;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// The main window: opens the screen of each fulfilment service.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = "XML Orders Submitter";
            ClientSize = new System.Drawing.Size(260, 100);
            AddButton(Mode.ZenviVel, 20);
            AddButton(Mode.WeFulfillIT, 55);
        }

        private void AddButton(Mode mode, int top)
        {
            // The name joins the mode and "Button", e.g. "ZenviVelButton".
            Button button = new Button() { Text = mode.ToString(), Name = mode + "Button", Left = 20, Top = top, Width = 220 };
            button.Click += (sender, e) => OpenScreen(mode);
            Controls.Add(button);
        }

        private void OpenScreen(Mode mode)
        {
            Form screen;
            // Any mode other than ZenviVel opens the WeFulfillIT screen.
            if (mode == Mode.ZenviVel)
                screen = new ZenviVelForm();
            else
                screen = new WeFulfillITForm();
            screen.Show(this);
        }
    }
}
