using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
	// The result grid: one row a lead, over the list Datas.
	public class LeadGrid : UIDataGridView
	{
		public List<Lead> Datas { get; } = new List<Lead>();

		public LeadGrid()
		{
			foreach (var column in new[] { "Name", "Phone", "Url" }) Columns.Add(column, column);
			AllowUserToAddRows = false;
			ReadOnly = true;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		public void Add(Lead lead)
		{
			Datas.Add(lead);
			Rows.Add(lead.Name, lead.Phone, lead.Url);
		}
	}
}
