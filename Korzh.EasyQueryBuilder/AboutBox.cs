/*
 * Shows a borderless about window with the running assembly's version and two links whose targets
 * sit in each label's Tag. Clicking the form or any label, or pressing Escape, closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Korzh.EasyQueryBuilder.Properties;

namespace Korzh.EasyQueryBuilder
{
    public class AboutBox : Form
    {
        private IContainer components;
        private Label labelVersion;
        private LinkLabel linkPoweredBy;
        private LinkLabel linkCopyright;

        public AboutBox()
        {
            InitializeComponent();
            // Replaces the designer's fixed year with the current UTC year.
            linkCopyright.Text = "Copyright © 2011-" + DateTime.UtcNow.Year.ToString() + " Korzh.example";

            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string[] num = version.Split('.');
            if (num.Length > 2)
            {
                version = num[0] + "." + num[1] + "." + num[2];
            }
            labelVersion.Text = "Version: " + version;
        }

        private void linkPoweredBy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            // The target comes from the Tag string set in InitializeComponent.
            Process.Start(link.Tag.ToString());
            link.LinkVisited = true;
        }

    private void AboutBox_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void linkCopyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        LinkLabel link = (LinkLabel)sender;
        Process.Start(link.Tag.ToString());
        link.LinkVisited = true;
    }

    /// <summary>
    /// KeyPreview lets the form see Escape even when a link has focus.
    /// </summary>
    private void AboutBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }

        protected override void Dispose(bool disposing)
        {
            // The check skips disposal while components is null, as nothing here assigns it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each label also routes Click to AboutBox_Click, so a click on any label closes the form
        /// too.
        /// </summary>
        private void InitializeComponent()
        {
            labelVersion = new Label();
            linkPoweredBy = new LinkLabel();
            linkCopyright = new LinkLabel();
            SuspendLayout();
            // 
            // labelVersion
            // 
            labelVersion.AutoSize = true;
            labelVersion.BackColor = Color.Transparent;
            labelVersion.Font = new Font("Tahoma", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelVersion.ForeColor = Color.Gray;
            labelVersion.Location = new Point(202, 102);
            labelVersion.Margin = new Padding(2, 0, 2, 0);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(116, 25);
            labelVersion.TabIndex = 1;
            labelVersion.Text = "Version 2.6";
            labelVersion.Click += new EventHandler(AboutBox_Click);
            // 
            // linkPoweredBy
            // 
            linkPoweredBy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkPoweredBy.AutoSize = true;
            linkPoweredBy.BackColor = Color.Transparent;
            linkPoweredBy.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkPoweredBy.LinkArea = new LinkArea(11, 13);
            linkPoweredBy.LinkBehavior = LinkBehavior.AlwaysUnderline;
            linkPoweredBy.LinkColor = Color.FromArgb(17, 81, 129);
            linkPoweredBy.Location = new Point(207, 159);
            linkPoweredBy.Margin = new Padding(2, 0, 2, 0);
            linkPoweredBy.Name = "linkPoweredBy";
            linkPoweredBy.Size = new Size(159, 23);
            linkPoweredBy.TabIndex = 3;
            linkPoweredBy.TabStop = true;
            linkPoweredBy.Tag = "http://devtools.korzh.example/easyquery/";
            linkPoweredBy.Text = "Powered by EasyQuery";
            linkPoweredBy.UseCompatibleTextRendering = true;
            linkPoweredBy.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPoweredBy_LinkClicked);
            linkPoweredBy.Click += new EventHandler(AboutBox_Click);
            // 
            // linkCopyright
            // 
            linkCopyright.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkCopyright.AutoSize = true;
            linkCopyright.BackColor = Color.Transparent;
            linkCopyright.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkCopyright.LinkArea = new LinkArea(22, 13);
            linkCopyright.LinkBehavior = LinkBehavior.AlwaysUnderline;
            linkCopyright.LinkColor = Color.FromArgb(17, 81, 129);
            linkCopyright.Location = new Point(173, 212);
            linkCopyright.Margin = new Padding(2, 0, 2, 0);
            linkCopyright.Name = "linkCopyright";
            linkCopyright.Size = new Size(239, 23);
            linkCopyright.TabIndex = 4;
            linkCopyright.TabStop = true;
            linkCopyright.Tag = "http://devtools.korzh.example";
            linkCopyright.Text = "Copyright © 2011-2013 Korzh.example";
            linkCopyright.UseCompatibleTextRendering = true;
            linkCopyright.LinkClicked += new LinkLabelLinkClickedEventHandler(linkCopyright_LinkClicked);
            linkCopyright.Click += new EventHandler(AboutBox_Click);
            // 
            // AboutBox
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Resources.about_bg;
            BackgroundImageLayout = ImageLayout.Center;
            ClientSize = new Size(420, 238);
            ControlBox = false;
            Controls.Add(linkCopyright);
            Controls.Add(linkPoweredBy);
            Controls.Add(labelVersion);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Margin = new Padding(2);
            Name = "AboutBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Click += new EventHandler(AboutBox_Click);
            KeyDown += new KeyEventHandler(AboutBox_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }
  }
}
