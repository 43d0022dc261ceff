// Stand-in for Telerik.WinControls.UI.Export (Telerik UI for WinForms): ExportToCSV writes a grid's visible
// columns (header row, then every row) to a real CSV file, raising CSVCellFormatting for each cell first.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Telerik.WinControls.UI.Export.CSV;

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>The text written for a cell.</summary>
    public class CSVCellElement
    {
        /// <summary>The value written.</summary>
        public object Value { get; set; }
    }

    /// <summary>Arguments of a cell about to be written.</summary>
    public class CSVCellFormattingEventArgs : EventArgs
    {
        internal CSVCellFormattingEventArgs(GridViewCellInfo cell, int columnIndex, string value)
        {
            GridCellInfo = cell;
            GridColumnIndex = columnIndex;
            GridRowInfoType = cell.RowInfo.GetType();
            CSVCellElement = new CSVCellElement { Value = value };
        }

        /// <summary>The grid cell.</summary>
        public GridViewCellInfo GridCellInfo { get; }
        /// <summary>Position of the cell's column in the grid.</summary>
        public int GridColumnIndex { get; }
        /// <summary>Type of the cell's row (GridViewTableHeaderRowInfo or GridViewDataRowInfo).</summary>
        public Type GridRowInfoType { get; }
        /// <summary>What is written.</summary>
        public CSVCellElement CSVCellElement { get; }
    }

    /// <summary>Handles a cell about to be written.</summary>
    public delegate void CSVCellFormattingEventHandler(object sender, CSVCellFormattingEventArgs e);
}

namespace Telerik.WinControls.UI.Export
{
    /// <summary>Writes a grid to a CSV file.</summary>
    public class ExportToCSV
    {
        private readonly RadGridView grid;

        /// <summary>Makes an exporter of grid.</summary>
        public ExportToCSV(RadGridView grid)
        {
            this.grid = grid;
        }

        /// <summary>Raised for each cell before it is written.</summary>
        public event CSVCellFormattingEventHandler CSVCellFormatting;

        /// <summary>Extension added to a file name that has none.</summary>
        public string FileExtension { get; set; } = "csv";

        /// <summary>Writes the header row and every row's visible cells to fileName.</summary>
        public void RunExport(string fileName)
        {
            if (Path.GetExtension(fileName).Length == 0 && !string.IsNullOrEmpty(FileExtension))
            {
                fileName += "." + FileExtension;
            }
            var columns = grid.Columns.Where(c => c.IsVisible).ToList();
            var csv = new StringBuilder();
            foreach (var row in new GridViewRowInfo[] { grid.MasterView.TableHeaderRow }.Concat(grid.Rows))
            {
                csv.AppendLine(string.Join(",", columns.Select(column =>
                {
                    int index = grid.Columns.IndexOf(column);
                    var cell = row.Cells[index];
                    var value = row is GridViewTableHeaderRowInfo ? column.HeaderText : RadGridView.FormatValue(column, cell.Value);
                    var args = new CSVCellFormattingEventArgs(cell, index, value is System.Drawing.Image ? string.Empty : Convert.ToString(value));
                    CSVCellFormatting?.Invoke(this, args);
                    var text = Convert.ToString(args.CSVCellElement.Value);
                    return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
                })));
            }
            File.WriteAllText(fileName, csv.ToString(), new UTF8Encoding(true));
        }
    }
}
