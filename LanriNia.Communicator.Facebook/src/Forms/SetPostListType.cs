/*
 * Lets the user pick one of six post list types through three radio buttons (news feed, wall,
 * comments) and two checkboxes that add embedded comments or the first post. The constructor turns
 * a type into control states, and GetPostListType turns the control states back into a type. The
 * CheckedChanged handlers enable only the checkbox that applies to the chosen radio.
 * InitializeComponent must run first, because every other member works on the controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Facebook.Forms
{
    /// <summary>
    /// Provides control to select the type of post list.
    /// </summary>
    internal class SetPostListType : CommandDialog
    {

        #region Initialization and Destruction

        public SetPostListType(FacebookDocument.PostListTypes type)
        {
            InitializeComponent();
    
            // Set the initial values
            checkBoxIncludeComments.Checked = false;
            // Both boxes start cleared, so only the case that matches the given type checks one; a
            // plain NewsFeed, for example, leaves both unchecked.
            checkBoxIncludeFirstPost.Checked = false;

            // A type outside the six cases matches nothing, so the news feed radio that
            // InitializeComponent checked stays selected.
            switch (type)
            {
                case FacebookDocument.PostListTypes.NewsFeed:
                    // InitializeComponent has already checked this radio, so this assignment
                    // raises no CheckedChanged and the checkboxes keep the enabled state they were
                    // given at setup.
                    radioNewsFeed.Checked = true;
                    break;

                case FacebookDocument.PostListTypes.NewsFeedEmbeddedComments:
                    radioNewsFeed.Checked = true;
                    checkBoxIncludeComments.Checked = true;
                    break;

                case FacebookDocument.PostListTypes.Wall:
                    radioWall.Checked = true;
                    break;

                case FacebookDocument.PostListTypes.WallEmbeddedComments:
                    radioWall.Checked = true;
                    checkBoxIncludeComments.Checked = true;
                    break;

                case FacebookDocument.PostListTypes.Comments:
                    radioComments.Checked = true;
                    break;

                case FacebookDocument.PostListTypes.CommentsEmbeddedFirstPost:
                    radioComments.Checked = true;
                    checkBoxIncludeFirstPost.Checked = true;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Retrieves the value associated with the checked radio button.
        /// </summary>
        /// <returns></returns>
        public FacebookDocument.PostListTypes GetPostListType()
        {
            // Each radio reads only its own checkbox: wall with the first-post box checked still
            // returns Wall, because that box is ignored for wall.
            if (radioNewsFeed.Checked)
                return checkBoxIncludeComments.Checked
                    ? FacebookDocument.PostListTypes.NewsFeedEmbeddedComments
                    : FacebookDocument.PostListTypes.NewsFeed;

            if (radioWall.Checked)
                return checkBoxIncludeComments.Checked
                    ? FacebookDocument.PostListTypes.WallEmbeddedComments
                    : FacebookDocument.PostListTypes.Wall;

            if (radioComments.Checked)
                return checkBoxIncludeFirstPost.Checked
                    ? FacebookDocument.PostListTypes.CommentsEmbeddedFirstPost
                    : FacebookDocument.PostListTypes.Comments;

            // Reached only when no radio is checked.
            return FacebookDocument.PostListTypes.NewsFeed;
        }

        #region Control Events

        /// <summary>
        /// News feed and wall both offer embedded comments but not a first post, so their handlers
        /// set the same enabled states.
        /// </summary>
        private void RadioNewsFeedCheckedChanged(object sender, EventArgs e)
        {
            checkBoxIncludeComments.Enabled = true;
            checkBoxIncludeFirstPost.Enabled = false;
        }

        private void RadioWallCheckedChanged(object sender, EventArgs e)
        {
            checkBoxIncludeComments.Enabled = true;
            checkBoxIncludeFirstPost.Enabled = false;
        }

        /// <summary>
        /// Only the first-post box applies to the comments list, so the embedded-comments box is
        /// disabled.
        /// </summary>
        private void RadioCommentsCheckedChanged(object sender, EventArgs e)
        {
            checkBoxIncludeComments.Enabled = false;
            checkBoxIncludeFirstPost.Enabled = true;
        }
        #endregion

        #region Diposal

        /// <summary>
        /// Disposes the designer container before the base dialog releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// This code was pulled from the Form Designer. 
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetPostListType));
            this.radioComments = new System.Windows.Forms.RadioButton();
            this.radioNewsFeed = new System.Windows.Forms.RadioButton();
            this.radioWall = new System.Windows.Forms.RadioButton();
            this.checkBoxIncludeComments = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeFirstPost = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // ReSharper disable once AssignNullToNotNullAttribute
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // ReSharper disable once AssignNullToNotNullAttribute
            resources.ApplyResources(this._okButton, "_okButton");
            resources.ApplyResources(this.radioComments, "radioComments");
            this.radioComments.Name = "radioComments";
            this.radioComments.UseVisualStyleBackColor = true;
            this.radioComments.CheckedChanged += new System.EventHandler(this.RadioCommentsCheckedChanged);
            resources.ApplyResources(this.radioNewsFeed, "radioNewsFeed");
            this.radioNewsFeed.Checked = true;
            this.radioNewsFeed.Name = "radioNewsFeed";
            this.radioNewsFeed.TabStop = true;
            this.radioNewsFeed.UseVisualStyleBackColor = true;
            this.radioNewsFeed.CheckedChanged += new System.EventHandler(this.RadioNewsFeedCheckedChanged);
            resources.ApplyResources(this.radioWall, "radioWall");
            this.radioWall.Name = "radioWall";
            this.radioWall.UseVisualStyleBackColor = true;
            this.radioWall.CheckedChanged += new System.EventHandler(this.RadioWallCheckedChanged);
            resources.ApplyResources(this.checkBoxIncludeComments, "checkBoxIncludeComments");
            this.checkBoxIncludeComments.Name = "checkBoxIncludeComments";
            this.checkBoxIncludeComments.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxIncludeFirstPost, "checkBoxIncludeFirstPost");
            this.checkBoxIncludeFirstPost.Name = "checkBoxIncludeFirstPost";
            this.checkBoxIncludeFirstPost.UseVisualStyleBackColor = true;
            // ReSharper disable once AssignNullToNotNullAttribute
            this.AcceptButton = null;
            // ReSharper disable once AssignNullToNotNullAttribute
            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = AutoScaleMode.Font;
            // ReSharper disable once AssignNullToNotNullAttribute
            this.CancelButton = null;
            this.Controls.Add(this.checkBoxIncludeFirstPost);
            this.Controls.Add(this.checkBoxIncludeComments);
            this.Controls.Add(this.radioComments);
            this.Controls.Add(this.radioWall);
            this.Controls.Add(this.radioNewsFeed);
            this.Name = "SetPostListType";
            this.Controls.SetChildIndex(this.radioNewsFeed, 0);
            this.Controls.SetChildIndex(this.radioWall, 0);
            this.Controls.SetChildIndex(this.radioComments, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this.checkBoxIncludeComments, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.checkBoxIncludeFirstPost, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Member variables

        private IContainer components;
        /// <summary>
        /// These controls are created, and their CheckedChanged handlers attached, in
        /// InitializeComponent.
        /// </summary>
        private RadioButton radioComments;
        private RadioButton radioNewsFeed;
        private RadioButton radioWall;
        private CheckBox checkBoxIncludeComments;
        private CheckBox checkBoxIncludeFirstPost;

        #endregion

    }
}
