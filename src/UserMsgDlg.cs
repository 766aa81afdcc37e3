/*
 * Shows a message box that sizes its window and read-only text area to fit the caption and
 * message, draws an icon taken from a system library, and offers one to three buttons chosen from
 * a MessageBoxButtons value; a second, simpler dialog collects one line of text. The caller fills
 * Args before the form loads. The Load handler checks Args, may start a browser on an http or
 * https address, and then sets the caption, icon, message and buttons in that order. Each sizing
 * step only ever grows the form, and the buttons come last so they are centred on the final width.
 * A button click sets DialogResult and closes the form, and OnClosing stops the browser and
 * records the close in DlgStatus. DataInputDlg copies its text on every close and can be cancelled
 * synchronously from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices; 

namespace Agilent.Infiniium.AppFW.Remote
{
    //-------------------------------------------//

    [Browsable(false)]
    public class UserMsgDlg : Form
    {
        /// <summary>
        /// Starts as a fresh instance so Args is non-null until a caller replaces it; Load requires
        /// its Message and Caption to be non-empty.
        /// </summary>
        private MessageEventArgs mArgs = new MessageEventArgs();
        /// <summary>
        /// Unknown until Load finishes, Open while shown, ClosedByGui once OnClosing has run.
        /// </summary>
        private EDlgStatus mDlgStatus = EDlgStatus.Unknown;
        /// <summary>
        /// True only when Args.Url parsed as an absolute http or https address; it decides whether
        /// a browser is started, whether the message gets its extra lead-in lines, and whether
        /// OnClosing touches mWebBrowser.
        /// </summary>
        private bool mDisplayUrl = false;
        /// <summary>
        /// Created only when mDisplayUrl is true; this dialog owns the process and kills and
        /// releases it in OnClosing.
        /// </summary>
        private Process mWebBrowser;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtMessage;
        private Button button1;
        private Button button2;
        private Button button3;
        private PictureBox pbIcon;

        [Browsable(false)]
        public enum EDlgStatus
        {
            Unknown,
            ClosedByGui,
            ClosedByRemote,
            Open
        }

        public UserMsgDlg()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        

        /// <summary>
        /// Returns an icon handle from the file at lpIconPath; mSetIcon passes its chosen icon
        /// index through lpiIcon.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "ExtractAssociatedIconEx")]
        public static extern IntPtr ExtractAssociatedIconEx(IntPtr hInst, string lpIconPath, ref IntPtr lpiIcon, out IntPtr picounticons);

        
 #region User Interface Logic

        #region Event Handlers
        /// <summary>
        /// Runs when the form is first shown, so Args must be set before Show or ShowDialog; an
        /// empty Message or Caption throws from here and nothing is displayed.
        /// </summary>
        private void UserMsgDlg_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(mArgs.Message)) {
                throw new ArgumentException("Trying to display a UserMsgDlg without specifying the message.");
            }

            if (string.IsNullOrEmpty(mArgs.Caption)) {
                throw new ArgumentException("Trying to display a UserMsgDlg without specifying the caption.");            
            }

            Uri webPage = null;
            mDisplayUrl = !string.IsNullOrEmpty(mArgs.Url) && mTryGetWebPageUri(mArgs.Url, out webPage);

            if (mDisplayUrl) {
                mWebBrowser = new Process();
                mWebBrowser.StartInfo.FileName = "iexplore.exe";
                // The address is wrapped in quotes so the process receives it as a single
                // command-line argument.
                mWebBrowser.StartInfo.Arguments = "\"" + webPage.AbsoluteUri + "\"";
                mWebBrowser.Start();
            }

            // The order matters: the caption sets the first minimum width, the message can widen
            // the form, and mSetButtons centres the buttons on whatever width results.
            mSetCaption();
            mSetIcon();
            mSetMessage();
            mSetButtons();

                  
            // Set only after every setup step succeeded, so an exception above leaves the status
            // at Unknown.
            DlgStatus = EDlgStatus.Open;        
        }

        

        private static bool mTryGetWebPageUri(string url, out Uri uri)
        {
            if (Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
                return true;
            }
            uri = null;
            return false;
        }

        private void mSetCaption()
        {
            // The caption is measured in the system caption font; a caption 180 px wide gives a
            // minimum form width of 200, leaving room for the title-bar frame.
            Graphics graphics = CreateGraphics();
            TextDimensions dims = mGetTextDimensions(Args.Caption, graphics, mGetCaptionFont() ?? SystemFonts.CaptionFont);
            graphics.Dispose();
            
            MinimumSize = new Size(dims.Width + 20, Height);
            // The width is set to exactly the new minimum while the height is kept; later steps
            // only enlarge it.
            Size = new Size(MinimumSize.Width, Height);
            Text = string.IsNullOrEmpty(mArgs.Caption) ? "Attention" : mArgs.Caption;
        }

        private void mSetButtons()
        {          
            int numButtons;

            // Each case labels the buttons left to right and records how many are used; the others
            // keep their designer Visible = false, and any other MessageBoxButtons value throws.
            switch (Args.Buttons)
            {
                case MessageBoxButtons.OK:
                    mConfigureButton(button1, "&OK");                    
                    numButtons = 1;
                    break;
                case MessageBoxButtons.OKCancel:
                    mConfigureButton(button1, "&OK");
                    mConfigureButton(button2, "&Cancel");
                    numButtons = 2;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    mConfigureButton(button1, "&Abort");
                    mConfigureButton(button2, "&Retry");
                    mConfigureButton(button3, "&Ignore");
                    numButtons = 3;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    mConfigureButton(button1, "&Yes");
                    mConfigureButton(button2, "&No");
                    mConfigureButton(button3, "&Cancel");
                    numButtons = 3;
                    break;
                case MessageBoxButtons.YesNo:
                    mConfigureButton(button1, "&Yes");
                    mConfigureButton(button2, "&No");
                    numButtons = 2;
                    break;
                case MessageBoxButtons.RetryCancel:
                    mConfigureButton(button1, "&Retry");
                    mConfigureButton(button2, "&Cancel");
                    numButtons = 2;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Args.Buttons");
            }


            // Raises the minimum width so the 75 px buttons and their 5 px gaps fit with margins;
            // it never lowers a wider minimum left by the caption or message.
            switch (numButtons)
            {          
                case 1:
                 
                    if (MinimumSize.Width < 100) {
                        MinimumSize = new Size(100, MinimumSize.Height);           
                    }
                    break;  
                case 2:
                    if (MinimumSize.Width < 210) {
                        MinimumSize = new Size(210, MinimumSize.Height);           
                    }

                    break;
                case 3:
                    if (MinimumSize.Width < 285) {
                        MinimumSize = new Size(285, MinimumSize.Height);           
                    }
                    break;
            }

            // Position buttons in the middle.
            int buttonSpacing = 5;
            // Centres the row: with a client width of 300 and two buttons, 300 - 150 - 5 = 145, so
            // button1.Left is 72 and button2.Left is 72 + 75 + 5 = 152.
            int buttonOffset = ClientSize.Width - numButtons * button1.Width - (numButtons - 1) * buttonSpacing;

            button1.Left = buttonOffset / 2;
            button2.Left = button1.Right + buttonSpacing;
            // button3 is positioned even when it is hidden.
            button3.Left = button2.Right + buttonSpacing;

            // Select gives the chosen button focus, so Enter activates it; values other than
            // Button1 to Button3 throw.
            switch (Args.DefaultButton)
            {          
                case MessageBoxDefaultButton.Button1:
                    button1.Select();
                    break;
                case MessageBoxDefaultButton.Button2:
                    button2.Select();
                    break;
                case MessageBoxDefaultButton.Button3:
                    button3.Select();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks the Click handler by exact comparison with the label text, so a label and its
        /// handler must change together; any other text gets no handler but is still shown.
        /// Handlers are added, not replaced, so each call attaches one more.
        /// </summary>
        private void mConfigureButton(Control button, string response) {           
            button.Text = response;           

            if (response == "&OK") {
               button.Click += new EventHandler(OK_Click);            
            }
            else if (response == "&Cancel") {
               button.Click += new EventHandler(Cancel_Click);            
            }
            else if (response == "&Abort") {
                button.Click += new EventHandler(Abort_Click);            
            }
            else if (response == "&Retry") {
               button.Click += new EventHandler(Retry_Click);            
            }
            else if (response == "&Ignore") {
                button.Click += new EventHandler(Ignore_Click);                                   
            }
            else if (response == "&Yes") {
                 button.Click += new EventHandler(Yes_Click);                       
            }
            else if (response == "&No") {
                button.Click += new EventHandler(No_Click);                                 
            }

            button.Show();
        }



        /// <summary>
        /// Every button handler sets the DialogResult that ShowDialog returns and then closes the
        /// form, which runs OnClosing.
        /// </summary>
        private void No_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void Yes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void Ignore_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Close();
        }

        private void Retry_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            Close();
        }

        private void Abort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;          
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion Event Handlers


        /// <summary>
        /// Builds the displayed lines and measures each one in the text box font to get the total
        /// height and the widest width. It then sizes the text box and the form, and adds scroll
        /// bars when the text exceeds the text box's maximum size of 550 by 350.
        /// </summary>
        private void mSetMessage()
        {
           
            List<string> lines = new List<string>();

            if (mDisplayUrl)
            {
                lines.Add("A web browser has been opened to display information described by the following text:");
                lines.Add("");
            }

            // Tabs become four spaces before measuring; the text is split on '\n' only, and the
            // '\r' left over from "\r\n" is stripped in the loop below.
            lines.AddRange(Args.Message.Replace("\t", "    ").Split('\n'));

            string[] theLines = lines.ToArray();

            int totalHeight = 0;
            int maxWidth = 0;
            Graphics graphics = txtMessage.CreateGraphics();

            for (int i = 0; i < theLines.Length; i++) {
                // Removes carriage returns and trailing whitespace; leading spaces stay, so
                // indentation still shows.
                theLines[i] = theLines[i].Trim('\r').TrimEnd();
                bool blank = string.IsNullOrEmpty(theLines[i]);
                
                // We must set a non-empty string otherwise the MeasureCharacterRanges() below will fail.
                if (blank) {
                    theLines[i] = "X";
                }

                // Blank lines are measured as "X", so they still add one line's height to the
                // total.
                TextDimensions dims = mGetTextDimensions(theLines[i], graphics, txtMessage.Font);
                totalHeight += dims.Height;
                if (dims.Width > maxWidth) {
                    maxWidth = dims.Width;                
                }

                // Now revert back to an empty string.
                if (blank) {
                    theLines[i] = "";
                }

            }
            graphics.Dispose();

            StringBuilder textBoxString = new StringBuilder();

            foreach (string line in theLines)
            {
                // The lines are joined with "\r\n" because a multiline TextBox breaks lines only
                // on that pair.
                textBoxString.Append(line + "\r\n");
            }
                // Trim the extra newline characters we created.
                txtMessage.Text = textBoxString.ToString().TrimEnd('\r', '\n'); 

                int scrollBarAllowance = 15;  // For horizontal and vertical scroll bars.
                               

                // A widest line of 400 px sets the width to 400; a widest line of 700 px is capped
                // at 545 and gets a horizontal scroll bar.
                if (maxWidth <= txtMessage.MaximumSize.Width) {
                    mSetTextWidth(maxWidth);
                }
                else {
                    mSetTextWidth(txtMessage.MaximumSize.Width - 5);
                    // The text box will not grow any wider than its maximum size.
                    // To depict the whole text, we need a horizontal scroll bar. 
                    txtMessage.ScrollBars = ScrollBars.Horizontal;               
                }

                // The height changes only above the text box minimum of 20; a total of 400 is
                // capped at 350 and adds a vertical bar, or turns an existing horizontal bar into
                // Both.
                if (totalHeight > txtMessage.MinimumSize.Height) {
                    if (totalHeight <= txtMessage.MaximumSize.Height) {
                        mSetTextHeight(totalHeight);
                    }
                    else {                      
                        mSetTextHeight(txtMessage.MaximumSize.Height);
                        // The text box will not grow any taller than its maximum size.
                        // To depict the whole text, we need a vertical scroll bar.
                        if (txtMessage.ScrollBars == ScrollBars.Horizontal) {
                            txtMessage.ScrollBars = ScrollBars.Both;
                        }
                        else {
                            txtMessage.ScrollBars = ScrollBars.Vertical;
                        }

                    }
                }


                // Once the bars are known, the text box grows 15 px along the edge each bar takes
                // up, height for a horizontal bar and width for a vertical one, so the bar does
                // not cover the text.
                if (txtMessage.ScrollBars == ScrollBars.Horizontal) {
                    mSetTextHeight(txtMessage.Height + scrollBarAllowance);
                }
                else if (txtMessage.ScrollBars == ScrollBars.Vertical) {
                    mSetTextWidth(txtMessage.Width + scrollBarAllowance);

                }
                else if(txtMessage.ScrollBars == ScrollBars.Both) {
                    mSetTextHeight(txtMessage.Height + scrollBarAllowance);
                    mSetTextWidth(txtMessage.Width + scrollBarAllowance);                    
                }
                

        }

        /// <summary>
        /// Sets the text box height, then grows the form to at least that height plus 15 when a
        /// horizontal bar is present plus 90 for the buttons and frame; a height of 350 with Both
        /// gives 455. It never shrinks the form.
        /// </summary>
        private void mSetTextHeight(int height) {

            txtMessage.Height = height;

            int scrollBarAllowance = 0;

            if (txtMessage.ScrollBars == ScrollBars.Horizontal ||
                txtMessage.ScrollBars == ScrollBars.Both) {
                    scrollBarAllowance = 15;
            }

            int dialogHeightFactor = txtMessage.Height + scrollBarAllowance + 90;
                
            if (this.Height < dialogHeightFactor) {
                this.Height = dialogHeightFactor;            
            }
        }

        /// <summary>
        /// The form must be at least 70 px wider than the text box, which covers its 55 px left
        /// offset and a right margin; a width of 400 needs a form of 470. It never shrinks the
        /// form.
        /// </summary>
        private void mSetTextWidth(int width) {
            txtMessage.Width = width;

            int dialogWidthFactor = txtMessage.Width + 70;

            if (this.Width < dialogWidthFactor) {
                this.Width = dialogWidthFactor;            
            }
        }

        /// <summary>
        /// Returns height and width in whole pixels as the measured bounds' bottom and right plus
        /// 1, truncated: a right edge of 182.4 and a bottom of 14.7 give 183 wide by 15 high. Empty
        /// text gives 0 by 0.
        /// </summary>
        private TextDimensions mGetTextDimensions(string text, Graphics graphics,Font font) {

            if (string.IsNullOrEmpty(text)) {
                return new TextDimensions(0, 0);
            }

            // Base our measurements on a large box.
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);

            StringFormat stringFormat = new StringFormat();   

         
            // One range covering the whole string, so MeasureCharacterRanges returns exactly one
            // region.
            CharacterRange[] characterRanges = { new CharacterRange(0, text.Length) };
            stringFormat.SetMeasurableCharacterRanges(characterRanges);

            // Measure the string.
            Region[] stringRegions = graphics.MeasureCharacterRanges(text, font, rect, stringFormat);
            
            rect = stringRegions[0].GetBounds(graphics);
            stringRegions[0].Dispose();
            stringFormat.Dispose();
            
            return new TextDimensions((int)(rect.Bottom + 1), (int)(rect.Right + 1));
           
        }

        /// <summary>
        /// Maps the icon style to an icon index in the system library. None uses the same index as
        /// Asterisk, so a picture is always shown. Information, Warning, Error and Stop are enum
        /// aliases of the named cases, so they map too; any other value throws.
        /// </summary>
        private void mSetIcon()
        {
           IntPtr icoId;
                    
            switch (mArgs.Icon)
            {
                case MessageBoxIcon.Asterisk:
                    icoId = (IntPtr)4;
                    break;
                case MessageBoxIcon.Exclamation:
                    icoId = (IntPtr)1;
                    break;
                case MessageBoxIcon.Hand:
                    icoId = (IntPtr)3;                       
                    break;
                case MessageBoxIcon.Question:
                    icoId = (IntPtr)2;
                    break;
                case MessageBoxIcon.None:
                    icoId = (IntPtr)4;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            IntPtr count;
            // The index goes in by reference; the returned handle is turned into a bitmap for the
            // picture box.
            IntPtr icon = ExtractAssociatedIconEx(Handle,
                                                  "C:\\WINDOWS\\system32\\user32.dll",
                                                  ref icoId,
                                                  out count);

            pbIcon.Image = Icon.FromHandle(icon).ToBitmap();
        }

        /// <summary>
        /// Runs on every close. It kills the browser if it is still running, releases the Process,
        /// and records ClosedByGui whichever way the close began; base.OnClosing then raises the
        /// Closing event.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (mDisplayUrl) {
                if (!mWebBrowser.HasExited) {
                    mWebBrowser.Kill();
                }
                mWebBrowser.Close();
            }

            DlgStatus = EDlgStatus.ClosedByGui;
            
            base.OnClosing(e);
        }

        /// <summary>
        /// Asks the system for its non-client metrics, which requires cbSize to be set to the
        /// struct size first, and returns the title-bar font; it returns null when the call reports
        /// failure or throws.
        /// </summary>
        private Font mGetCaptionFont() {
            Win32Utils.NONCLIENTMETRICS ncm;
            ncm = new Win32Utils.NONCLIENTMETRICS();
            ncm.cbSize = Marshal.SizeOf(typeof(Win32Utils.NONCLIENTMETRICS));

            try {
                bool retval = Win32Utils.SystemParametersInfo(Win32Utils.SPI_GETNONCLIENTMETRICS, ncm.cbSize, ref ncm, 0);
                if (retval) {
                    return Font.FromLogFont(ncm.lfCaptionFont);
                }

                Marshal.GetLastWin32Error();

                return null;
            }
            catch (Exception) {
            }
            return null;
        }

        
  #endregion



        /// <summary>
        /// Read by Load and every setup method, so it must be assigned before the form is shown.
        /// </summary>
        public MessageEventArgs Args { 
            get {
                return mArgs;
            }
            set {
                mArgs = value;
            }
        }


        public EDlgStatus DlgStatus {
            get {
                return mDlgStatus;
            }
            set {
                mDlgStatus = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the borderless, read-only, non-wrapping text box at (55, 12) with size limits of
        /// 1 by 20 and 550 by 350. The three hidden 75 by 23 buttons are anchored bottom-left so
        /// they follow the form as it grows taller. The form is topmost and has no control box,
        /// leaving the buttons as the visible way to close it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMsgDlg));
            this.txtMessage = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.pbIcon = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = SystemColors.Control;
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.Cursor = Cursors.IBeam;
            this.txtMessage.Font = new Font("Microsoft Sans Serif", 9F);
            this.txtMessage.ImeMode = ImeMode.Disable;
            this.txtMessage.Location = new Point(55, 12);
            this.txtMessage.MaximumSize = new Size(550, 350);
            this.txtMessage.MinimumSize = new Size(1, 20);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new Size(10, 20);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.TabStop = false;
            this.txtMessage.WordWrap = false;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.button1.Location = new Point(12, 63);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.button2.Location = new Point(93, 63);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button3.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.button3.Location = new Point(174, 63);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new Point(11, 12);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(37, 39);
            this.pbIcon.TabIndex = 4;
            this.pbIcon.TabStop = false;
            // 
            // UserMsgDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(257, 95);
            this.ControlBox = false;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtMessage);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserMsgDlg";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "UserMsgDlg";
            this.TopMost = true;
            this.Load += new EventHandler(this.UserMsgDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

    //-------------------------------------------//

    struct TextDimensions {
        public readonly int Height;
        public readonly int Width;
        
        /// <summary>
        /// Takes height before width; mGetTextDimensions passes the bottom edge first, then the
        /// right edge.
        /// </summary>
        public TextDimensions(int height, int width) {
            Height = height;
            Width = width;          
        }
    }

    //-------------------------------------------//

    [Browsable(false)]
    public class DataInputDlg : Form
    {
        /// <summary>
        /// Parameterless delegate used to marshal OnCancel onto the GUI thread through Invoke.
        /// </summary>
        [Browsable(false)]
        public delegate void VoidFunc();
        private string mCaption;
        private string mInstructions;
        /// <summary>
        /// Filled from the text box by the FormClosing handler each time the form closes; empty
        /// when it closes cancelled.
        /// </summary>
        private string mData;

        private System.ComponentModel.IContainer components = null;
        private Label lblInstructions;
        private TextBox txtUserData;
        private Button btnOK;
        private Button btnCancel;

        [Browsable(false)]
        public string Caption {
            get { return mCaption;}
            set { mCaption = value;}
        }

        [Browsable(false)]
        public string Instructions {
            get { return mInstructions; }
            set { mInstructions = value; }
        }

        [Browsable(false)]
        public string Data {
            get { return mData; }
        }
        
        [Browsable(false)]       
        public DataInputDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after the form's handle exists, because Control.Invoke throws otherwise;
        /// the calling thread blocks until OnCancel has run on the GUI thread.
        /// </summary>
        [Browsable(false)]
        public void Cancel() {
            VoidFunc voidFunc = OnCancel;
            // Use Invoke() instead of BeginInvoke() because the logic in AteDialogs.mWaitForInputThreadFunc 
            // assumes when Cancel() returns something has been done on the GUI thread. If BeginInvoke() were
            // we would not have any guarantees regarding when such code executed.
            Invoke(voidFunc);
        }

        /// <summary>
        /// Sets Cancel as the result and then closes the form, which raises FormClosing.
        /// </summary>
        private void OnCancel() {
            DialogResult = DialogResult.Cancel;
            mData = string.Empty;
            Close();
        }

        private void OnOK() {
            DialogResult = DialogResult.OK;
            Close();
        }
        
 #region Event Handlers
        /// <summary>
        /// Copies Caption and Instructions at load time, so they must be set before showing; focus
        /// goes to the input box so typing starts there.
        /// </summary>
        private void DataInputDlg_Load(object sender, EventArgs e)
        {        
            Text = Caption;
            lblInstructions.Text = Instructions;
            txtUserData.Select();
        }

        private void DataInputDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            mData = DialogResult == DialogResult.Cancel ? string.Empty : txtUserData.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// Pressing Enter in the input box acts like the OK button.
        /// </summary>
        private void txtUserData_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnOK();
            }
        }
#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInstructions = new Label();
            this.txtUserData = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new Size(72, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "<instructions>";
            // 
            // txtUserData
            // 
            this.txtUserData.Location = new Point(15, 26);
            this.txtUserData.Name = "txtUserData";
            this.txtUserData.Size = new Size(100, 20);
            this.txtUserData.TabIndex = 1;
            this.txtUserData.KeyPress += new KeyPressEventHandler(this.txtUserData_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(15, 53);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(96, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // DataInputDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(251, 89);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtUserData);
            this.Controls.Add(this.lblInstructions);
            this.Name = "DataInputDlg";
            this.Text = "User Input Required";
            this.FormClosing += new FormClosingEventHandler(this.DataInputDlg_FormClosing);
            this.Load += new EventHandler(this.DataInputDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
