namespace Shape_Mapper
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.nudGridDim = new System.Windows.Forms.NumericUpDown();
          this.lblGridDim = new System.Windows.Forms.Label();
          this.txtShapeCode = new System.Windows.Forms.TextBox();
          this.btnClear = new System.Windows.Forms.Button();
          this.btnSetBgImage = new System.Windows.Forms.Button();
          this.btnSaveShape = new System.Windows.Forms.Button();
          this.grid = new Shape_Mapper.Grid();
          System.Windows.Forms.Label label1;
          label1 = new System.Windows.Forms.Label();
          ((System.ComponentModel.ISupportInitialize)(this.nudGridDim)).BeginInit();
          this.SuspendLayout();
          // 
          // label1
          // 
          label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          label1.AutoSize = true;
          label1.Location = new System.Drawing.Point(12, 562);
          label1.Name = "label1";
          label1.Size = new System.Drawing.Size(69, 13);
          label1.TabIndex = 4;
          label1.Text = "Shape Code:";
          // 
          // nudGridDim
          // 
          this.nudGridDim.Location = new System.Drawing.Point(96, 12);
          this.nudGridDim.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
          this.nudGridDim.Name = "nudGridDim";
          this.nudGridDim.Size = new System.Drawing.Size(76, 20);
          this.nudGridDim.TabIndex = 1;
          this.nudGridDim.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
          this.nudGridDim.ValueChanged += new System.EventHandler(this.nudGridDim_ValueChanged);
          // 
          // lblGridDim
          // 
          this.lblGridDim.AutoSize = true;
          this.lblGridDim.Location = new System.Drawing.Point(12, 16);
          this.lblGridDim.Name = "lblGridDim";
          this.lblGridDim.Size = new System.Drawing.Size(78, 13);
          this.lblGridDim.TabIndex = 2;
          this.lblGridDim.Text = "Grid Dimension";
          // 
          // txtShapeCode
          // 
          this.txtShapeCode.AcceptsReturn = true;
          this.txtShapeCode.AcceptsTab = true;
          this.txtShapeCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.txtShapeCode.BackColor = System.Drawing.Color.White;
          this.txtShapeCode.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.txtShapeCode.Location = new System.Drawing.Point(15, 578);
          this.txtShapeCode.Multiline = true;
          this.txtShapeCode.Name = "txtShapeCode";
          this.txtShapeCode.ReadOnly = true;
          this.txtShapeCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
          this.txtShapeCode.Size = new System.Drawing.Size(661, 116);
          this.txtShapeCode.TabIndex = 3;
          this.txtShapeCode.WordWrap = false;
          // 
          // btnClear
          // 
          this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.btnClear.Location = new System.Drawing.Point(601, 12);
          this.btnClear.Name = "btnClear";
          this.btnClear.Size = new System.Drawing.Size(75, 23);
          this.btnClear.TabIndex = 5;
          this.btnClear.Text = "Clear";
          this.btnClear.UseVisualStyleBackColor = true;
          this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
          // 
          // btnSetBgImage
          // 
          this.btnSetBgImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.btnSetBgImage.Location = new System.Drawing.Point(452, 12);
          this.btnSetBgImage.Name = "btnSetBgImage";
          this.btnSetBgImage.Size = new System.Drawing.Size(143, 23);
          this.btnSetBgImage.TabIndex = 6;
          this.btnSetBgImage.Text = "Load Background Image";
          this.btnSetBgImage.UseVisualStyleBackColor = true;
          this.btnSetBgImage.Click += new System.EventHandler(this.btnSetBgImage_Click);
          // 
          // btnSaveShape
          // 
          this.btnSaveShape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.btnSaveShape.Location = new System.Drawing.Point(371, 12);
          this.btnSaveShape.Name = "btnSaveShape";
          this.btnSaveShape.Size = new System.Drawing.Size(75, 23);
          this.btnSaveShape.TabIndex = 7;
          this.btnSaveShape.Text = "Save Shape";
          this.btnSaveShape.UseVisualStyleBackColor = true;
          this.btnSaveShape.Click += new System.EventHandler(this.btnSaveShape_Click);
          // 
          // grid
          // 
          this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.grid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(110)))), ((int)(((byte)(180)))));
          this.grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.grid.GridDimension = 6;
          this.grid.Location = new System.Drawing.Point(15, 41);
          this.grid.Name = "grid";
          this.grid.Size = new System.Drawing.Size(661, 518);
          this.grid.TabIndex = 0;
          this.grid.VertexDimension = 10;
          this.grid.ShapeChanged += new System.EventHandler(this.grid_ShapeChanged);
          // 
          // MainForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(688, 706);
          this.Controls.Add(this.btnSaveShape);
          this.Controls.Add(this.btnSetBgImage);
          this.Controls.Add(this.btnClear);
          this.Controls.Add(label1);
          this.Controls.Add(this.txtShapeCode);
          this.Controls.Add(this.lblGridDim);
          this.Controls.Add(this.nudGridDim);
          this.Controls.Add(this.grid);
          this.KeyPreview = true;
          this.Name = "MainForm";
          this.Text = "Shape Mapper";
          ((System.ComponentModel.ISupportInitialize)(this.nudGridDim)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

        }

        #endregion

        private Grid grid;
        private System.Windows.Forms.NumericUpDown nudGridDim;
        private System.Windows.Forms.Label lblGridDim;
        private System.Windows.Forms.TextBox txtShapeCode;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSetBgImage;
        private System.Windows.Forms.Button btnSaveShape;

    }
}
