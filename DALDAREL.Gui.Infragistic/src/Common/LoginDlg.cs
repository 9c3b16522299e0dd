using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace DALDAREL.Gui.Infragistic.Common
{
    /// <summary>
    /// Login dialog
    /// </summary>
    public partial class LoginDlg : Form
    {
        /// <summary>
        /// Splash offset in pixels. It runs from -150 up to 0 while the picture slides in.
        /// </summary>
        private int pictureMoveCount;
        private Timer timer;
        /// <summary>
        /// Lets UpdateView be marshalled to the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateViewHandler(int pos);

        /// <summary>
        /// Creates the login dialog
        /// </summary>
        public LoginDlg()
        {
            InitializeComponent();
            // Disable the ubutton untill the values are typed. 
            okBtn.Enabled = false;
            // Hidden until StartSplashing has moved the picture to its starting offset, so it does
            // not show at its designer position first.
            panel1.Visible = false;
            // Both fields use the same KeyUp handler, so the OK state is checked again after every
            // key in either field.
            this.pwdText.KeyUp += new KeyEventHandler(loginText_KeyUp);
            this.userText.KeyUp += new KeyEventHandler(loginText_KeyUp);
        }
        
        /// <summary>
        /// Username
        /// </summary>
        public string User
        {
            get { return userText.Text; }
        }

        /// <summary>
        /// password
        /// </summary>
        public string Pwd
        {
            get { return pwdText.Text; }
        }

        /// <summary>
        /// Called on activated
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Runs on every activation, so each time the dialog regains focus the picture slides
            // in again from its start.
            this.StartSplashing();
        }

        /// <summary>
        /// Called on close
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The timer exists only once the dialog has been activated.
            timer?.Stop();
            base.OnClosing(e);
        }
        
        /// <summary>
        /// Event raised on PwdText key down
        /// </summary>
        private void loginText_KeyUp(Object sender,KeyEventArgs e)
        {
            // Return only confirms the dialog when both fields are filled; otherwise it does
            // nothing.
            if(!string.IsNullOrEmpty(userText.Text) && !string.IsNullOrEmpty(pwdText.Text))
            {
                okBtn.Enabled = true;
                if(e.KeyCode == Keys.Return)
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                okBtn.Enabled = false;
            }
        }
        
        /// <summary>
        /// timer tick event
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (pictureMoveCount < 0)
            {
                if (this.InvokeRequired)
                {
                    // A WinForms Timer ticks on the UI thread, so this branch is there for a timer
                    // that fires on another thread.
                    this.Invoke(new UpdateViewHandler(UpdateView), pictureMoveCount);
                }
                else
                {
                    UpdateView(pictureMoveCount);
                }
                // One pixel per tick: 150 ticks of 10 ms is about 1.5 s from (-150,-150) to (0,0).
                pictureMoveCount++;
            }
            else
            {
                // The timer stops once the picture reaches (0,0), so it does not keep ticking
                // while the dialog stays open.
                timer.Stop();
            }
        }

        /// <summary>
        /// Called on ok button close
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// Called on cancel close
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Start the splash screen
        /// </summary>
        private void StartSplashing()
        {
            // The timer is created once, and its Tick handler is attached only then, so repeated
            // activations do not add handlers.
            if (timer == null)
            {
                timer = new Timer();
                timer.Tick += new EventHandler(timer_Tick);
            }
            timer.Interval = 10;
            // With the 150x150 panel, an offset of -150 on both axes starts the picture fully
            // outside the top-left corner.
            pictureMoveCount = -150;
            UpdateView(pictureMoveCount);
            panel1.Visible = true;
            timer.Start();
        }

        /// <summary>
        /// Update the panel
        /// </summary>
        private void UpdateView(int pos)
        {
            // The same value is used for x and y, so the picture slides in along the diagonal.
            panel1.Location = new Point(pos, pos);
        }
    }
}
