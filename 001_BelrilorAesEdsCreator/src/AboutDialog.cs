using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Belrilor.AesEdsCreator
{
   /// <summary>
   /// Implements IDialog so the about box can be shown through that interface.
   /// </summary>
   public class AboutDialog : Form, Belrilor.CodeIsolators.Gui.IDialog
   {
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

      public AboutDialog(Assembly rootAssembly)
      { }
      /// <summary>
      /// disposing is true from Dispose() and false from the finalizer, where managed members such
      /// as components must not be touched.
      /// </summary>
      protected override void Dispose(bool disposing)
      { }
      void OkButton_Click(object o, EventArgs y)
      { }
      void InfoButton_Click(object o, EventArgs y)
      { }
      void LinkLabel_LinkClicked(object o, LinkLabelLinkClickedEventArgs y)
      { }
      void InitializeComponent()
      { }
      void SetDialogTexts()
      { }
      static List<AssemblyData> GetLoadedAssemblies()
      { return null; }
      /// <summary>
      /// These public members hide Form's methods with the same signatures. Calls made through a
      /// Form reference still reach the base versions.
      /// </summary>
      public void Show()
      { }
      public void Show(IWin32Window owner)
      { }
      public DialogResult ShowDialog()
      {
             return DialogResult.Cancel;
      }
      public DialogResult ShowDialog(IWin32Window owner)
      {
             return DialogResult.Cancel;
      }
      void FillAssemblyList()
      { }
   }
}
