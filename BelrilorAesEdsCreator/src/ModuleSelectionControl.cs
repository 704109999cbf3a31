/*
 * A two-list picker. Modules put into SourceModules show on the left, and buttons or double-clicks
 * move them between the left and right list views and between the two binding lists behind them.
 * Each list view item keeps its module in Tag, and moves match items to modules by reference. Both
 * binding lists report every change to OnBindingListChanged, which strikes out all available
 * entries once the selected count reaches SelectedItemsMaxCount. Callers read the result from
 * SelectedModules.
 */
using System;
using System.Windows.Forms;
using Belrilor.AesEdsCreator.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace Belrilor.AesEdsCreator
{
    public class ModuleSelectionControl : UserControl, IModuleSelectionControl
    {
        #region Constructor
        public ModuleSelectionControl()
        {
            // InitializeComponent must run first, because Initialize reaches availableModuleList
            // through InitializeModuleList.
            InitializeComponent();
            this.Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the live binding list. Adding to it raises ListChanged but creates no list view
        /// item; InitializeModuleList builds those when the control loads.
        /// </summary>
        public IList<IModule> SourceModules
        {
            get
            {
                return this.sourceModulListBindingList;
            }
        }

        /// <summary>
        /// Holds modules in the order they were moved across.
        /// </summary>
        public IList<IModule> SelectedModules
        {
            get
            {
                return this.selectedModulListBindingList;
            }
        }

        public int SelectedItemsMaxCount
        {
            get
            {
                return this.selectedItemMaxCount;
            }
            set
            {
                this.selectedItemMaxCount = value;
            }
        }

        public Control Gui
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region MyVars
        /// <summary>
        /// Zero until a caller sets it, and with zero every list change strikes out all available
        /// items. The strikeout is this value's only use in the class.
        /// </summary>
        private int selectedItemMaxCount;
        /// <summary>
        /// Both lists are created once in Initialize and never replaced, so references handed out
        /// by the properties stay live.
        /// </summary>
        private BindingList<IModule> sourceModulListBindingList;
        private BindingList<IModule> selectedModulListBindingList;
        #endregion

        #region Controls
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private ListView availableModuleList;
        private ColumnHeader availableModuleColumn;
        private ListView selectedModulesList;
        private ColumnHeader selectedModuleColumn;
        private Button btnSelAdd;
        private Button btnSelDelete;
        private Button btnSelClear;
        private Button btnClear;
        private Label lblAvailableModules;
        private Label lblSelectedModules;
        private Button btnExtra;
        #endregion

        #region Events
        /// <summary>
        /// Builds the available list from the modules put into SourceModules before the control
        /// is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitializeModuleList();
        }

        /// <summary>
        /// Runs on every change to either list. It first strikes out every available item. Then it
        /// clears the strikeout on items whose Tag is, by reference, a source module, but only
        /// while the selected count is below SelectedItemsMaxCount.
        /// </summary>
        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
            foreach (ListViewItem lvi in this.availableModuleList.Items)
                lvi.Font = new System.Drawing.Font(lvi.Font, lvi.Font.Style | System.Drawing.FontStyle.Strikeout);
            foreach(IModule module in this.sourceModulListBindingList)
            {
                foreach(ListViewItem lvi in this.availableModuleList.Items)
                {
                    if ((lvi.Tag is IModule) && (lvi.Tag == module))
                    {
                        if (this.selectedModulListBindingList.Count < this.selectedItemMaxCount)
                            lvi.Font = new System.Drawing.Font(lvi.Font, lvi.Font.Style & ~System.Drawing.FontStyle.Strikeout);
                        break;
                    }
                }
            }
        }

        private void OnAddModulesButtonClick(object sender, EventArgs e)
        {
            List<ListViewItem> foundItems = new List<ListViewItem>();
            List<IModule> foundModules = new List<IModule>();

            // move list view items and remember them
            this.availableModuleList.BeginUpdate();
            this.selectedModulesList.BeginUpdate();
            // The same ListViewItem objects are moved, so Tag and font carry over and moved items
            // go to the end of the other list.
            foreach (ListViewItem item in this.availableModuleList.SelectedItems)
            {
                foundItems.Add(item);
                this.availableModuleList.Items.Remove(item);
                this.selectedModulesList.Items.Add(item);
            }
            this.selectedModulesList.EndUpdate();
            this.availableModuleList.EndUpdate();

            // search for modules
            foreach (IModule module in this.sourceModulListBindingList)
                foreach (ListViewItem item in foundItems)
                    if (module == item.Tag)
                        foundModules.Add(module);

            // move modules
            foreach (IModule module in foundModules)
            {
                // Modules are collected first and moved afterwards, because removing from
                // sourceModulListBindingList while enumerating it would throw. Each Remove and Add
                // raises ListChanged, so the strikeout is redone once per call.
                this.sourceModulListBindingList.Remove(module);
                this.selectedModulListBindingList.Add(module);
            }
        }

        /// <summary>
        /// Mirror of OnAddModulesButtonClick with the lists swapped; returned modules go to the end
        /// of SourceModules.
        /// </summary>
        private void OnDeleteModulesButtonClick(object sender, EventArgs e)
        {
            List<ListViewItem> foundItems = new List<ListViewItem>();
            List<IModule> foundModules = new List<IModule>();

            // move list view items and remember them
            this.selectedModulesList.BeginUpdate();
            this.availableModuleList.BeginUpdate();
            foreach (ListViewItem item in this.selectedModulesList.SelectedItems)
            {
                foundItems.Add(item);
                this.selectedModulesList.Items.Remove(item);
                this.availableModuleList.Items.Add(item);
            }
            this.availableModuleList.EndUpdate();
            this.selectedModulesList.EndUpdate();

            // search for modules
            foreach (IModule module in this.selectedModulListBindingList)
                foreach (ListViewItem item in foundItems)
                    if (module == item.Tag)
                        foundModules.Add(module);

            // move modules
            foreach (IModule module in foundModules)
            {
                this.selectedModulListBindingList.Remove(module);
                this.sourceModulListBindingList.Add(module);
            }
        }

        private void OnClearModulesButtonClick(object sender, EventArgs e)
        {
            // With nothing selected there is nothing to confirm.
            if (this.selectedModulListBindingList.Count <= 0)
                return;

            // The second button, Cancel, is the default, so pressing Enter does not clear.
            if (MessageBox.Show("Wollen Sie wirklich alle Module aus der Liste löschen?", "Warnung", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // give selected modules back to the source modules
                List<IModule> modules = new List<IModule>(this.selectedModulListBindingList);

                // clear selected modules
                this.selectedModulListBindingList.Clear();
                // The right-hand items are discarded rather than moved, which is why the left list
                // is rebuilt below from SourceModules.
                this.selectedModulesList.Items.Clear();

                // Returned modules follow the ones still available, in their selected order.
                foreach (IModule module in modules)
                    this.sourceModulListBindingList.Add(module);

                // add all available modules to the list
                this.ClearModuleList();
                // Rebuilt items start with a fresh font, so strikeout set by the Add calls above
                // does not carry over.
                this.InitializeModuleList();
            }
        }

        private void OnSelectItemsChanged(object sender, EventArgs e)
        {
            // The move buttons start disabled and stay so until their list has a selection.
            this.btnSelAdd.Enabled = ((this.availableModuleList.SelectedItems.Count > 0) ? true : false);
            this.btnSelDelete.Enabled = ((this.selectedModulesList.SelectedItems.Count > 0) ? true : false);
        }

        private void OnAvailableModulList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click reuses the button's Click handler, so both paths move items the same
            // way.
            this.btnSelAdd.PerformClick();
        }

        private void OnSelectedModulesList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.btnSelDelete.PerformClick();
        }

        private void OnBtnClearClick(object sender, EventArgs e)
        {
            // The Leeren button only forwards to the << button, so both clear with the same
            // confirmation.
            this.btnSelClear.PerformClick();
        }
        #endregion

        #region Worker
        /// <summary>
        /// Handlers are attached before any module can be added, so every later change to either
        /// list refreshes the strikeout.
        /// </summary>
        private void Initialize()
        {
            this.selectedModulListBindingList = new BindingList<IModule>();
            this.selectedModulListBindingList.ListChanged += OnBindingListChanged;

            this.sourceModulListBindingList = new BindingList<IModule>();
            this.sourceModulListBindingList.ListChanged += OnBindingListChanged;

            // Called from the constructor while SourceModules is still empty, so this adds no
            // items; OnLoad does the real fill.
            this.InitializeModuleList();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Appends one item per source module, labelled with ImportName, without clearing first, so
        /// calling it twice without ClearModuleList duplicates entries.
        /// </summary>
        private void InitializeModuleList()
        {
            this.availableModuleList.BeginUpdate();
            foreach (IModule module in this.sourceModulListBindingList)
            {
                ListViewItem item = new ListViewItem(module.ImportName);
                item.Tag = module;
                this.availableModuleList.Items.Add(item);
            }
            this.availableModuleList.EndUpdate();
        }

        private void ClearModuleList()
        {
            this.availableModuleList.BeginUpdate();
            this.availableModuleList.Items.Clear();
            this.availableModuleList.EndUpdate();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer components when disposing; the base class handles the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three columns: the two list views take 50% each and the buttons sit one per row in the
        /// auto-sized middle column. Both list views span six rows, and the last row takes the
        /// leftover height. TabIndex 8 on the right list puts it after the buttons in tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.availableModuleList = new ListView();
            this.availableModuleColumn = new ColumnHeader();
            this.selectedModulesList = new ListView();
            this.selectedModuleColumn = new ColumnHeader();
            this.btnSelAdd = new Button();
            this.btnSelDelete = new Button();
            this.btnSelClear = new Button();
            this.btnClear = new Button();
            this.lblAvailableModules = new Label();
            this.lblSelectedModules = new Label();
            this.btnExtra = new Button();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lblAvailableModules, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblSelectedModules, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.availableModuleList, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.selectedModulesList, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.btnSelAdd, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.btnSelDelete, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.btnSelClear, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.btnClear, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.btnExtra, 1, 5);
            this.tableLayoutPanel.SetRowSpan(this.availableModuleList, 6);
            this.tableLayoutPanel.SetRowSpan(this.selectedModulesList, 6);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Size = new System.Drawing.Size(500, 300);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lblAvailableModules
            // 
            this.lblAvailableModules.AutoSize = true;
            this.lblAvailableModules.Name = "lblAvailableModules";
            this.lblAvailableModules.TabIndex = 0;
            this.lblAvailableModules.Text = "Verfügbare Module";
            // 
            // lblSelectedModules
            // 
            this.lblSelectedModules.AutoSize = true;
            this.lblSelectedModules.Name = "lblSelectedModules";
            this.lblSelectedModules.TabIndex = 1;
            this.lblSelectedModules.Text = "Ausgewählte Module";
            // 
            // availableModuleList
            // 
            this.availableModuleList.Columns.AddRange(new ColumnHeader[] { this.availableModuleColumn });
            this.availableModuleList.Dock = DockStyle.Fill;
            this.availableModuleList.FullRowSelect = true;
            this.availableModuleList.HideSelection = false;
            this.availableModuleList.Name = "availableModuleList";
            this.availableModuleList.TabIndex = 2;
            this.availableModuleList.UseCompatibleStateImageBehavior = false;
            this.availableModuleList.View = View.Details;
            this.availableModuleList.SelectedIndexChanged += new EventHandler(this.OnSelectItemsChanged);
            this.availableModuleList.MouseDoubleClick += new MouseEventHandler(this.OnAvailableModulList_MouseDoubleClick);
            // 
            // availableModuleColumn
            // 
            this.availableModuleColumn.Text = "Modul";
            this.availableModuleColumn.Width = 200;
            // 
            // selectedModulesList
            // 
            this.selectedModulesList.Columns.AddRange(new ColumnHeader[] { this.selectedModuleColumn });
            this.selectedModulesList.Dock = DockStyle.Fill;
            this.selectedModulesList.FullRowSelect = true;
            this.selectedModulesList.HideSelection = false;
            this.selectedModulesList.Name = "selectedModulesList";
            this.selectedModulesList.TabIndex = 8;
            this.selectedModulesList.UseCompatibleStateImageBehavior = false;
            this.selectedModulesList.View = View.Details;
            this.selectedModulesList.SelectedIndexChanged += new EventHandler(this.OnSelectItemsChanged);
            this.selectedModulesList.MouseDoubleClick += new MouseEventHandler(this.OnSelectedModulesList_MouseDoubleClick);
            // 
            // selectedModuleColumn
            // 
            this.selectedModuleColumn.Text = "Modul";
            this.selectedModuleColumn.Width = 200;
            // 
            // btnSelAdd
            // 
            this.btnSelAdd.Enabled = false;
            this.btnSelAdd.Name = "btnSelAdd";
            this.btnSelAdd.TabIndex = 3;
            this.btnSelAdd.Text = ">";
            this.btnSelAdd.UseVisualStyleBackColor = true;
            this.btnSelAdd.Click += new EventHandler(this.OnAddModulesButtonClick);
            // 
            // btnSelDelete
            // 
            this.btnSelDelete.Enabled = false;
            this.btnSelDelete.Name = "btnSelDelete";
            this.btnSelDelete.TabIndex = 4;
            this.btnSelDelete.Text = "<";
            this.btnSelDelete.UseVisualStyleBackColor = true;
            this.btnSelDelete.Click += new EventHandler(this.OnDeleteModulesButtonClick);
            // 
            // btnSelClear
            // 
            this.btnSelClear.Name = "btnSelClear";
            this.btnSelClear.TabIndex = 5;
            this.btnSelClear.Text = "<<";
            this.btnSelClear.UseVisualStyleBackColor = true;
            this.btnSelClear.Click += new EventHandler(this.OnClearModulesButtonClick);
            // 
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Leeren";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.OnBtnClearClick);
            // 
            // btnExtra
            // 
            this.btnExtra.Name = "btnExtra";
            this.btnExtra.TabIndex = 7;
            this.btnExtra.UseVisualStyleBackColor = true;
            // 
            // ModuleSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ModuleSelectionControl";
            this.Size = new System.Drawing.Size(500, 300);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
