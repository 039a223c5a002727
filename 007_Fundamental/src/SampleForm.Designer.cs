namespace Fundamental
{
    partial class SampleForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose ( bool disposing )
        {
            if (disposing && ( components != null ))
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent ()
        {
            this.btnConnDisconn = new System.Windows.Forms.Button ();
            this.lstOutput = new System.Windows.Forms.ListBox ();
            this.btnSqlDataReader = new System.Windows.Forms.Button ();
            this.btnDataSet = new System.Windows.Forms.Button ();
            this.btnGetScaler = new System.Windows.Forms.Button ();
            this.btnUseParameter = new System.Windows.Forms.Button ();
            this.btnCommandInsert = new System.Windows.Forms.Button ();
            this.btnUpdateDataSet = new System.Windows.Forms.Button ();
            this.SuspendLayout ();
            // 
            // btnConnDisconn
            // 
            this.btnConnDisconn.Location = new System.Drawing.Point ( 12 , 12 );
            this.btnConnDisconn.Name = "btnConnDisconn";
            this.btnConnDisconn.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnConnDisconn.TabIndex = 0;
            this.btnConnDisconn.Text = "データベースへの接続および切断";
            this.btnConnDisconn.UseVisualStyleBackColor = true;
            this.btnConnDisconn.Click += new System.EventHandler ( this.btnConnDisconn_Click );
            // 
            // lstOutput
            // 
            this.lstOutput.FormattingEnabled = true;
            this.lstOutput.ItemHeight = 12;
            this.lstOutput.Location = new System.Drawing.Point ( 12 , 213 );
            this.lstOutput.Name = "lstOutput";
            this.lstOutput.Size = new System.Drawing.Size ( 588 , 100 );
            this.lstOutput.TabIndex = 1;
            // 
            // btnSqlDataReader
            // 
            this.btnSqlDataReader.Location = new System.Drawing.Point ( 12 , 41 );
            this.btnSqlDataReader.Name = "btnSqlDataReader";
            this.btnSqlDataReader.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnSqlDataReader.TabIndex = 2;
            this.btnSqlDataReader.Text = "SqlDataReaderによるデータ抽出";
            this.btnSqlDataReader.UseVisualStyleBackColor = true;
            this.btnSqlDataReader.Click += new System.EventHandler ( this.btnSqlDataReader_Click );
            // 
            // btnDataSet
            // 
            this.btnDataSet.Location = new System.Drawing.Point ( 12 , 70 );
            this.btnDataSet.Name = "btnDataSet";
            this.btnDataSet.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnDataSet.TabIndex = 3;
            this.btnDataSet.Text = "DataSetによるデータ抽出";
            this.btnDataSet.UseVisualStyleBackColor = true;
            this.btnDataSet.Click += new System.EventHandler ( this.btnDataSet_Click );
            // 
            // btnGetScaler
            // 
            this.btnGetScaler.Location = new System.Drawing.Point ( 12 , 99 );
            this.btnGetScaler.Name = "btnGetScaler";
            this.btnGetScaler.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnGetScaler.TabIndex = 4;
            this.btnGetScaler.Text = "スカラー値の取得";
            this.btnGetScaler.UseVisualStyleBackColor = true;
            this.btnGetScaler.Click += new System.EventHandler ( this.btnGetScaler_Click );
            // 
            // btnUseParameter
            // 
            this.btnUseParameter.Location = new System.Drawing.Point ( 12 , 128 );
            this.btnUseParameter.Name = "btnUseParameter";
            this.btnUseParameter.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnUseParameter.TabIndex = 5;
            this.btnUseParameter.Text = "パラメータを使ったクエリ";
            this.btnUseParameter.UseVisualStyleBackColor = true;
            this.btnUseParameter.Click += new System.EventHandler ( this.btnUseParameter_Click );
            // 
            // btnCommandInsert
            // 
            this.btnCommandInsert.Location = new System.Drawing.Point ( 240 , 12 );
            this.btnCommandInsert.Name = "btnCommandInsert";
            this.btnCommandInsert.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnCommandInsert.TabIndex = 6;
            this.btnCommandInsert.Text = "コマンドによるデータの挿入";
            this.btnCommandInsert.UseVisualStyleBackColor = true;
            this.btnCommandInsert.Click += new System.EventHandler ( this.btnCommandInsert_Click );
            // 
            // btnUpdateDataSet
            // 
            this.btnUpdateDataSet.Location = new System.Drawing.Point ( 240 , 41 );
            this.btnUpdateDataSet.Name = "btnUpdateDataSet";
            this.btnUpdateDataSet.Size = new System.Drawing.Size ( 194 , 23 );
            this.btnUpdateDataSet.TabIndex = 7;
            this.btnUpdateDataSet.Text = "DataSetによるデータの更新";
            this.btnUpdateDataSet.UseVisualStyleBackColor = true;
            this.btnUpdateDataSet.Click += new System.EventHandler ( this.btnUpdateDataSet_Click );
            // 
            // SampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F , 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size ( 612 , 325 );
            this.Controls.Add ( this.btnUpdateDataSet );
            this.Controls.Add ( this.btnCommandInsert );
            this.Controls.Add ( this.btnUseParameter );
            this.Controls.Add ( this.btnGetScaler );
            this.Controls.Add ( this.btnDataSet );
            this.Controls.Add ( this.btnSqlDataReader );
            this.Controls.Add ( this.lstOutput );
            this.Controls.Add ( this.btnConnDisconn );
            this.Name = "SampleForm";
            this.Text = "ADO.NET サンプルフォーム";
            this.ResumeLayout ( false );

        }

        #endregion

        private System.Windows.Forms.Button btnConnDisconn;
        private System.Windows.Forms.ListBox lstOutput;
        private System.Windows.Forms.Button btnSqlDataReader;
        private System.Windows.Forms.Button btnDataSet;
        private System.Windows.Forms.Button btnGetScaler;
        private System.Windows.Forms.Button btnUseParameter;
        private System.Windows.Forms.Button btnCommandInsert;
        private System.Windows.Forms.Button btnUpdateDataSet;
    }
}
