using System;
using System.IO;
using Rhino.Geometry;
using ClosedXML.Excel;
using Rhino;

namespace PrivoTo.BK_Base_Classes
{
    internal class SavePanelData_Cls
    {
        // Method to save panel data text to .xlsx file
        private static void SavePanelDataToFileXlsx(string panelData)
        {
            // Create a new Excel workbook
            var workbook = new XLWorkbook();
            var worksheet = workbook.AddWorksheet("Panel Data");

            // Header
            worksheet.Cell("A1").Value = "Data";

            // Split the panel data into lines and add it to the Excel sheet
            string[] lines = panelData.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                worksheet.Cell(i + 2, 1).Value = lines[i];  // Start from row 2
            }

            // Define the path where you want to save the file
            string folderPath = @"C:\Users\jdoe\Desktop\Gen3D_PanelData";  // Replace with your desired folder path
            // The folder is created on demand so SaveAs has a directory to write into.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);  // Create folder if it doesn't exist
            }

            string filePath = Path.Combine(folderPath, "PanelData.xlsx");  // Set the file path

            // Save the workbook to the specified path
            workbook.SaveAs(filePath);

            RhinoApp.WriteLine("Panel data saved to " + filePath);  // Print confirmation to Rhino command line
        }
    }
}
