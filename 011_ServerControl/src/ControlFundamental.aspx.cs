/*
 * Demonstrates reading and setting web control properties from code during page load: Label1's
 * color, boldness, font size and text are read, Label2 gets those same properties set
 * programmatically, TextBox1 receives focus, and Button2's click handler is attached on every
 * load.
 */
using System;
using System.Drawing;

namespace ServerControl
{
	//HtmlControlクラスとWebControlクラスの比較
	//【ソースコード8-1】

	public class ControlFundamental: System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
	
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Label1's values come from whatever its markup declares, since nothing in this class
			// assigns them.
			System.Drawing.Color c = this.Label1.ForeColor;
            	
			bool d = this.Label1.Font.Bold;
			System.Web.UI.WebControls.FontUnit f = this.Label1.Font.Size;

			string s = this.Label1.Text;
            
			// These values override any appearance declared for Label2 in markup, because they are
			// assigned after the declared values.
			this.Label2.ForeColor = System.Drawing.Color.Red;
			this.Label2.Font.Bold = true;
			this.Label2.Font.Size = System.Web.UI.WebControls.FontUnit.XXLarge;
			this.Label2.Text = "プログラムでプロパティを設定";


			// Focus makes the rendered page put the cursor in TextBox1 when it loads in the
			// browser.
			this.TextBox1.Focus();
			
			//【ソースコード8-6】
			this.Button2.Click += new EventHandler(this.Button2_Click);
		}

		//【ソースコード8-3】
		protected void Button1_Click(object sender, EventArgs e)
		{
			
		}
		protected void Button2_Click(object sender, EventArgs e)
		{
			
		}
	}
}
