/*
 * Collects sensor rows in a grid and, on OK, writes each row that has a non-blank IP address to
 * Save under keys numbered from 0, stores how many were written in Settings.SensorCount, and
 * closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Evrafen;
using Evrafen.Registry;

namespace WatchHound
{
    /// <summary>
    /// Enters the sensors: OK saves each row that has an IP address under the names that
    /// SensorCommand.LoadList reads, and sets Settings.SensorCount.
    /// </summary>
    public partial class SensorListEditor : Form
    {
        public SensorListEditor()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a value typed just before OK is included in
            // the rows read below.
            SensorGrid.EndEdit();
            // Counts only saved rows, so indexes stay contiguous: rows with IPs, blank, IP are
            // saved as 0 and 1, and SensorCount becomes 2.
            short count = 0;
            foreach (DataGridViewRow row in SensorGrid.Rows)
            {
                string ip = Convert.ToString(row.Cells[0].Value);
                // Convert.ToString turns an empty cell into an empty string, so Trim cannot fail
                // here; the grid's new-entry row is skipped too.
                if (row.IsNewRow || ip.Trim().Length == 0)
                    continue;
                Save.Write("SensorIP" + count.ToString(), ip.Trim());
                Save.Write("SensorMAC" + count.ToString(), Convert.ToString(row.Cells[1].Value));
                Save.Write("SensorSN" + count.ToString(), Convert.ToString(row.Cells[2].Value));
                Save.Write("SensorName" + count.ToString(), Convert.ToString(row.Cells[3].Value));
                Save.Write("SensorDesc" + count.ToString(), Convert.ToString(row.Cells[4].Value));
                count++;
            }
            Settings.SensorCount = count;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
