/*
 * Shows fixed instructions for adding custom document properties and keeps the property set it is
 * handed. InitializeCustomDocumentProperties stores that IDocumentProperties reference and only
 * then calls RefreshView, so any refresh sees the new reference. DataToView and ViewControlChanged
 * are empty; the panel shows only a heading and a notes label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;

internal class CustomPropertiesPanel : PanelBase
{
    /// <summary>
    /// Stays null until InitializeCustomDocumentProperties supplies a value.
    /// </summary>
    private IDocumentProperties documentProperties = null;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Label labelNotes;
    private LineLabel lineLabelCustomDocumentProperties;

    public CustomPropertiesPanel()
        : this(null)
    {
    }

    internal CustomPropertiesPanel(ExplorerDialogBase A_0)
        : base(A_0)
    {
        // Child controls are built first, so they exist before InitializeDialog is called.
        this.InitializeComponent();
        this.InitializeDialog();
    }

    internal void InitializeCustomDocumentProperties(IDocumentProperties A_0)
    {
        this.documentProperties = A_0;
        this.RefreshView();
    }

    internal override void DataToView()
    {
    }

    internal override void ViewControlChanged(object A_0)
    {
    }

    internal override string Description
    {
        get
        {
            return "Right click Custom properties for available actions";
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components is never assigned here, so the null check skips the dispose call.
        if (disposing && (null != this.components))
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.labelNotes = new System.Windows.Forms.Label();
        this.lineLabelCustomDocumentProperties = new LineLabel();
        this.tableLayoutPanelMain.SuspendLayout();
        this.SuspendLayout();
        // tableLayoutPanelMain
        this.tableLayoutPanelMain.ColumnCount = 1;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.Controls.Add(this.labelNotes, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelCustomDocumentProperties, 0, 0);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(280, 220);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
        this.tableLayoutPanelMain.RowCount = 2;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.TabIndex = 0;
        // labelNotes
        this.labelNotes.AutoSize = true;
        this.labelNotes.Location = new System.Drawing.Point(11, 29);
        this.labelNotes.Margin = new System.Windows.Forms.Padding(3);
        this.labelNotes.Name = "labelNotes";
        this.labelNotes.Size = new System.Drawing.Size(268, 117);
        this.labelNotes.TabIndex = 1;
        this.labelNotes.Text = "To Add a Custom Document Property:\r\n\r\n  Right click on \"Custom Properties\",\r\n\r\n  " +
                "Choose \"New Custom Document Property\".\r\n\r\n  Type the name of the new custom d" +
                "ocument property.\r\n\r\n  Set the custom property type and value.";
        // lineLabelCustomDocumentProperties
        this.lineLabelCustomDocumentProperties.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelCustomDocumentProperties.Location = new System.Drawing.Point(11, 8);
        this.lineLabelCustomDocumentProperties.Name = "lineLabelCustomDocumentProperties";
        this.lineLabelCustomDocumentProperties.Size = new System.Drawing.Size(458, 15);
        this.lineLabelCustomDocumentProperties.TabIndex = 0;
        this.lineLabelCustomDocumentProperties.TabStop = false;
        this.lineLabelCustomDocumentProperties.Text = "Custom document properties";
        // PanelCustomDocumentProperties
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "PanelCustomDocumentProperties";
        this.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.ResumeLayout(false);
    }
}
