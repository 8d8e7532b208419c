/*
 * Shows a borderless browser form on a given URL and places it beside the document window. By
 * default it picks the largest free strip of the screen; with placeOnButton it uses a separate
 * placement method instead. After every page load it puts the URL in the title and compares the
 * c_user cookie with the user id given at construction. On a mismatch it ends the WinINet browser
 * session, blanks several facebook.com cookies and reloads the page. A caller-supplied
 * DocumentCompleted handler is subscribed after the form's own, so it runs after that check.
 * Navigate, GetCurrentUrl and HtmlDocument give callers direct access to the hosted browser.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using LanriNia.Communicator.Facebook.Glue;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue.Forms
{
    public class OpenWebBrowserForm : Form
    {
        private IContainer components;
        private WebBrowser webBrowser1;
        /// <summary>
        /// The user id that the browser's c_user cookie must match; any other logged-in user
        /// triggers a cookie reset.
        /// </summary>
        private readonly string _currentUserId = string.Empty;
        public OpenWebBrowserForm(Rectangle bound, IFacebookDocument document, string url, WebBrowserDocumentCompletedEventHandler handler, bool placeOnButton, string currentUserId)
        {
            _currentUserId = currentUserId;
            // InitializeComponent creates webBrowser1, so it must run before any of the browser
            // calls below.
            InitializeComponent();
            // new Uri throws UriFormatException for a malformed or relative url, so construction
            // fails before the form is shown.
            webBrowser1.Url = new Uri(url);
            webBrowser1.DocumentCompleted += this.WebBrowser1DocumentCompleted;
            // Delegates run in subscription order, so the caller's handler sees the page only
            // after the cookie check has run.
            webBrowser1.DocumentCompleted += handler;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Show();

            if (placeOnButton)
            {
                DockWindowOnButton(bound, document);
            }
            else
            {
                DockWindow(document);
            }
        }

        public HtmlDocument HtmlDocument
        {
            get
            {
                return this.webBrowser1.Document;
            }
        }

        public void Navigate(string url)
        {
            webBrowser1.Navigate(url);
        }

        public string GetCurrentUrl()
        {
            return webBrowser1.Url.ToString();
        }

        public void OnWindowResize(object sender, EventArgs e)
        {
        }

        private void WebBrowser1DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.Text = e.Url.ToString();

            //check if there is a c_user cookie and that it is equal to the current userid
            //if not, refresh browser to login with correct user.
            try
            {
                // document.cookie comes as "name=value" pairs separated by "; ", e.g. "c_user=123;
                // presence=x" yields the pair ["c_user","123"]; a value containing '=' splits into
                // more than two parts and is skipped.
                string cookies = HtmlDocument.Cookie;
                foreach (string s in cookies.Split(new[] { "; " }, StringSplitOptions.None))
                {
                    var pair = s.Split('=');
                    if ((pair.Length == 2) && (pair[0] == "c_user"))
                    {
                        string userId = pair[1];
                        if (_currentUserId != userId)
                        {
                            // The end-session option is passed with no buffer before the cookies are
                            // overwritten with empty values.
                            ConnectionManager.InternetSetOption(IntPtr.Zero, ConnectionManager.InternetOptionEndBrowserSession, IntPtr.Zero, 0);

                            // Blanking these cookies means the reload comes up without the
                            // previous user's session.
                            ConnectionManager.InternetSetCookie("http://facebook.com", "datr", string.Empty);
                            ConnectionManager.InternetSetCookie("http://facebook.com", "sct", string.Empty);
                            ConnectionManager.InternetSetCookie("http://facebook.com", "c_user", string.Empty);
                            ConnectionManager.InternetSetCookie("http://facebook.com", "presence", string.Empty);
                            // Refresh raises DocumentCompleted again, so the check repeats on the
                            // reloaded page.
                            webBrowser1.Refresh();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        private void DockWindowOnButton(Rectangle bound, IFacebookDocument document)
        {
        }

        /// <summary>
        /// Uses only the document window's top-left corner, moved by 2 pixels. Because the
        /// bottom-right starts equal to the top-left, width and height come out as 0; e.g. a window
        /// at (100,50) gives (102,52,0,0).
        /// </summary>
        private Rectangle TransformToDesktop(Rectangle bound, IFacebookDocument document)
        {
            int left = 0;
            int top = 0;
            int right = 0;
            int bottom = 0;

            int topleftX = document.WindowRectangle.Left;
            int topleftY = document.WindowRectangle.Top;
            int bottomrightX = topleftX;
            int bottomrightY = topleftY;
            left += topleftX;
            top += topleftY;
            right += bottomrightX;
            bottom += bottomrightY;

            int width = right - left;
            int height = bottom - top;
            return new Rectangle(left + 2, top + 2, width, height);
        }
        
        /// <summary>
        /// Cuts the primary working area into four strips around the document window and fills the
        /// largest one. Example: a work area of 1920x1040 at the origin and a window from (400,100)
        /// to (1400,900) give top 192000, bottom 268800, left 416000 and right 540800 pixels, so
        /// the form goes to (1400,0) with size 520x1040.
        /// </summary>
        private void DockWindow(IFacebookDocument document)
        {
            // Get our window rectangle
            Rectangle winRect = document.WindowRectangle;

            // Get our Working Area of the screen (Will be the whole monitor screen minus any
            // bars that are on there i.e. the start task bar
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            // Init all our possible screen rectangles
            Rectangle top    = new Rectangle(workingArea.Location, workingArea.Size);
            Rectangle bottom = new Rectangle(workingArea.Location, workingArea.Size);
            Rectangle left   = new Rectangle(workingArea.Location, workingArea.Size);
            Rectangle right  = new Rectangle(workingArea.Location, workingArea.Size);

            // Position and size the holder rectangles only where we want
            top.Height    = winRect.Top - top.Top;
            bottom.Location = new Point(workingArea.Left, winRect.Bottom);
            bottom.Size     = new Size(workingArea.Width, workingArea.Height - winRect.Bottom);

            left.Width    = winRect.Left - left.Left;
            right.Location  = new Point(winRect.Right, workingArea.Top);
            right.Size      = new Size(workingArea.Width - winRect.Right, workingArea.Height);

            // Get the best rect
            Rectangle selectedRect = top;
            // The strict less-than keeps the earlier strip on a tie, so the order of preference is
            // top, then bottom, then left, then right.
            if (selectedRect.Width * selectedRect.Height < bottom.Width * bottom.Height)
                selectedRect = bottom;
            if (selectedRect.Width * selectedRect.Height < left.Width * left.Height)
                selectedRect = left;
            if (selectedRect.Width * selectedRect.Height < right.Width * right.Height)
                selectedRect = right;

            // Place the window
            Location = new Point(selectedRect.Left, selectedRect.Top);
            Size = new Size(selectedRect.Width, selectedRect.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OpenWebBrowserForm));
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // 
            // OpenWebBrowserForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "OpenWebBrowserForm";
            this.ResumeLayout(false);
        }
    }
}
