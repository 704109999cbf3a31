/*
 * Shows an about box for one assembly and lists every assembly loaded in the current application
 * domain. The constructor first builds the controls. It then fills the caption, description and
 * link from the root assembly's name and attributes, and adds one list row per loaded assembly,
 * sorted through AssemblyData. The Info button shows or hides the list, the link passes the
 * assembly's folder to Process.Start, and OK closes the form. The public Show and ShowDialog
 * members forward to Form so the IDialog interface can reach them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Belrilor.AesEdsCreator
{
   /// <summary>
   /// Implements IDialog so the about box can be shown through that interface.
   /// </summary>
   public class AboutDialog : Form, Belrilor.CodeIsolators.Gui.IDialog
   {
      /// <summary>
      /// Holds the dialog's components; Dispose(true) releases it before the form itself is
      /// disposed.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label descriptionLabel;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.ListView assemblyListView;
      private System.Windows.Forms.ColumnHeader nameColumnHeader;
      private System.Windows.Forms.HelpProvider helpProvider;
      private System.Windows.Forms.ColumnHeader versionColumnHeader;
      private System.Windows.Forms.ColumnHeader locationColumnHeader;
      private System.Windows.Forms.Button infoButton;
      private System.Windows.Forms.LinkLabel linkLabel;
      private System.Windows.Forms.PictureBox logoPictureBox;
      /// <summary>
      /// Its attributes and folder supply the dialog texts; it must not be null, because
      /// SetDialogTexts calls its members without a check.
      /// </summary>
      private readonly Assembly rootAssembly;

      public AboutDialog(Assembly rootAssembly)
      {
         this.rootAssembly = rootAssembly;
         // The controls must exist before SetDialogTexts and FillAssemblyList write into them, so
         // this call has to come first.
         InitializeComponent();
         SetDialogTexts();
         FillAssemblyList();
      }
      /// <summary>
      /// disposing is true from Dispose() and false from the finalizer, where managed members such
      /// as components must not be touched.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
            this.components.Dispose();
         base.Dispose(disposing);
      }
      void OkButton_Click(object sender, EventArgs e)
      {
         // okButton also carries DialogResult.OK, which ends a modal dialog; Close covers the
         // modeless Show case as well.
         this.Close();
      }
      void InfoButton_Click(object sender, EventArgs e)
      {
         // InitializeComponent never hides the list, so it starts visible; the first click hides
         // it and the next shows it again.
         this.assemblyListView.Visible = !this.assemblyListView.Visible;
      }
      void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The label text is the folder path that SetDialogTexts stored, not a web address.
         System.Diagnostics.Process.Start(this.linkLabel.Text);
      }
      void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.logoPictureBox = new System.Windows.Forms.PictureBox();
         this.descriptionLabel = new System.Windows.Forms.Label();
         this.linkLabel = new System.Windows.Forms.LinkLabel();
         this.assemblyListView = new System.Windows.Forms.ListView();
         this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
         this.versionColumnHeader = new System.Windows.Forms.ColumnHeader();
         this.locationColumnHeader = new System.Windows.Forms.ColumnHeader();
         this.okButton = new System.Windows.Forms.Button();
         this.infoButton = new System.Windows.Forms.Button();
         this.helpProvider = new System.Windows.Forms.HelpProvider();
         ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
         this.SuspendLayout();
         // 
         // logoPictureBox
         // 
         this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
         this.logoPictureBox.Name = "logoPictureBox";
         this.logoPictureBox.Size = new System.Drawing.Size(64, 64);
         this.logoPictureBox.TabIndex = 0;
         this.logoPictureBox.TabStop = false;
         // 
         // descriptionLabel
         // 
         this.descriptionLabel.Location = new System.Drawing.Point(90, 12);
         this.descriptionLabel.Name = "descriptionLabel";
         this.descriptionLabel.Size = new System.Drawing.Size(380, 64);
         this.descriptionLabel.TabIndex = 1;
         // 
         // linkLabel
         // 
         this.linkLabel.AutoSize = true;
         this.linkLabel.Location = new System.Drawing.Point(90, 80);
         this.linkLabel.Name = "linkLabel";
         this.linkLabel.TabIndex = 2;
         this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
         // 
         // assemblyListView
         // 
         this.assemblyListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.assemblyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.nameColumnHeader, this.versionColumnHeader, this.locationColumnHeader });
         this.assemblyListView.FullRowSelect = true;
         this.assemblyListView.Location = new System.Drawing.Point(12, 104);
         this.assemblyListView.Name = "assemblyListView";
         this.assemblyListView.Size = new System.Drawing.Size(458, 200);
         this.assemblyListView.TabIndex = 3;
         this.assemblyListView.UseCompatibleStateImageBehavior = false;
         this.assemblyListView.View = System.Windows.Forms.View.Details;
         // 
         // nameColumnHeader
         // 
         this.nameColumnHeader.Text = "Name";
         this.nameColumnHeader.Width = 150;
         // 
         // versionColumnHeader
         // 
         this.versionColumnHeader.Text = "Version";
         this.versionColumnHeader.Width = 80;
         // 
         // locationColumnHeader
         // 
         this.locationColumnHeader.Text = "Pfad";
         this.locationColumnHeader.Width = 220;
         // 
         // okButton
         // 
         this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton.Location = new System.Drawing.Point(395, 314);
         this.okButton.Name = "okButton";
         this.okButton.TabIndex = 5;
         this.okButton.Text = "OK";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.OkButton_Click);
         // 
         // infoButton
         // 
         this.infoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.infoButton.Location = new System.Drawing.Point(12, 314);
         this.infoButton.Name = "infoButton";
         this.infoButton.TabIndex = 4;
         this.infoButton.Text = "Info";
         this.infoButton.UseVisualStyleBackColor = true;
         this.infoButton.Click += new System.EventHandler(this.InfoButton_Click);
         // 
         // AboutDialog
         // 
         this.AcceptButton = this.okButton;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(482, 349);
         this.Controls.Add(this.logoPictureBox);
         this.Controls.Add(this.descriptionLabel);
         this.Controls.Add(this.linkLabel);
         this.Controls.Add(this.assemblyListView);
         this.Controls.Add(this.infoButton);
         this.Controls.Add(this.okButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AboutDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      void SetDialogTexts()
      {
         AssemblyName name = this.rootAssembly.GetName();
         AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(this.rootAssembly, typeof(AssemblyTitleAttribute));
         AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(this.rootAssembly, typeof(AssemblyProductAttribute));
         AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(this.rootAssembly, typeof(AssemblyCopyrightAttribute));

         // Without a title attribute the simple assembly name is used, so an assembly named Foo
         // with no AssemblyTitle gives the caption "Info über Foo".
         this.Text = "Info über " + (title != null ? title.Title : name.Name);
         this.descriptionLabel.Text = (product != null ? product.Product : name.Name) + Environment.NewLine
            + "Version " + name.Version + Environment.NewLine
            + (copyright != null ? copyright.Copyright : string.Empty);
         this.linkLabel.Text = System.IO.Path.GetDirectoryName(this.rootAssembly.Location);
      }
      static List<AssemblyData> GetLoadedAssemblies()
      {
         List<AssemblyData> assemblies = new List<AssemblyData>();
         foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
         {
            AssemblyName name = assembly.GetName();
            // Dynamic assemblies have no file and do not support Location, so they get an empty
            // path instead.
            assemblies.Add(new AssemblyData { Name = name.Name, Version = name.Version.ToString(), Location = (assembly.IsDynamic ? string.Empty : assembly.Location) });
         }
         assemblies.Sort();
         return assemblies;
      }
      /// <summary>
      /// These public members hide Form's methods with the same signatures. Calls made through a
      /// Form reference still reach the base versions.
      /// </summary>
      public void Show()
      {
         base.Show();
      }
      public void Show(IWin32Window owner)
      {
         base.Show(owner);
      }
      public DialogResult ShowDialog()
      {
             return base.ShowDialog();
      }
      public DialogResult ShowDialog(IWin32Window owner)
      {
             return base.ShowDialog(owner);
      }
      void FillAssemblyList()
      {
         // BeginUpdate and EndUpdate stop the list from repainting once per added row.
         this.assemblyListView.BeginUpdate();
         foreach (AssemblyData assemblyData in GetLoadedAssemblies())
            this.assemblyListView.Items.Add(new ListViewItem(new string[] { assemblyData.Name, assemblyData.Version, assemblyData.Location }));
         this.assemblyListView.EndUpdate();
      }
   }
}
