/*
 * Builds a label and a three-item drop-down list in code on every load and adds both to the page's
 * form.
 */
using System;

namespace ServerControl
{
	//Label/DropDownListコントロールによるリスト表示
	//【ソースコード8-10】
	public class DynamicServerControl: System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected override void OnLoad(EventArgs e)
		{
			//Label表示
			System.Web.UI.WebControls.Label l = new System.Web.UI.WebControls.Label();
			l.Text = "選択してください:";
			// The label is added first, so it renders before the list.
			this.Form.Controls.Add(l);

			//DropDownList表示
			System.Web.UI.WebControls.DropDownList dpl = new System.Web.UI.WebControls.DropDownList();
			dpl.Items.Add("Windows XP");
			dpl.Items.Add("Windows Vista");
			dpl.Items.Add("Windows Server 2003");
			form1.Controls.Add(dpl);

			// Calling the base last raises the Load event after both controls exist.
			base.OnLoad(e);
		}
	}
}
