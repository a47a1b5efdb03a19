using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;

public class Common
{
    // Sends the rows the grid shows as a download: exportType "Excel", "Word" (after the RTF header) or "PDF".
    public static void ExportToExcel(Page page, ASPxGridView grid, string header, string fileName, string exportType)
    {
        ASPxGridViewExporter exporter = new ASPxGridViewExporter();
        exporter.GridViewID = grid.ID;
        exporter.Header = header;
        page.Form.Controls.Add(exporter);
        if (exportType == "Word")
            exporter.WriteRtfToResponse(fileName);
        else if (exportType == "PDF")
            exporter.WritePdfToResponse(fileName);
        else
            exporter.WriteXlsToResponse(fileName);
    }
}
