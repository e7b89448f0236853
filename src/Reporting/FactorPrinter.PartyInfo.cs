/*
 * Builds a one-line text for a record: the kind code selects one of four queries, the id is bound
 * as its only parameter, and every returned field is appended to the result, each followed by " -
 * ".
 */
#pragma warning disable 1591
#pragma warning disable 1587

using System;

namespace Reporting
{


internal partial class FactorPrinter : ReceiptPrinting.ReceiptFormatter
{

	
public static string GetPartyInfo(int id, int kind)
	{
		

		
		string pdf_code;

		
		pdf_code = "";
		
		
		
		string mysql;
				mysql = "";
				// Kinds 1, 2, 3 and 19 each read a different table.
				if (kind == 1)
		{
			mysql = "SELECT dbo.bills.CompanyName from dbo.bills WHERE dbo.bills.ID=?";
		}
		else if (kind == 2)
		{
			mysql = "SELECT dbo.jusoor.address,dbo.jusoor.tax_member,dbo.customers.CompanyName from dbo.jusoor,dbo.customers WHERE dbo.jusoor.jusor_id=?";
		}
		else if (kind == 3)
		{
			mysql = "SELECT dbo.sandooo.name from dbo.sandooo WHERE dbo.sandooo.ID=?";
		}
		else if (kind == 19)
		{
			mysql = "SELECT dbo.sanadat.CompanyName from dbo.sanadat WHERE dbo.sanadat.ID=?";
		}
		System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(mysql, DataAccess.DataHelper.MainConnection);
		command.Parameters.AddWithValue("?", id);
		// The reader runs on the shared DataHelper.MainConnection, which OleDb requires to be open
		// already.
		System.Data.OleDb.OleDbDataReader mr = command.ExecuteReader();
		
		while (mr.Read())
		{
			
			for (int i = 0; i < mr.FieldCount; i++)
			{
				// Column index 1 goes through Double.Parse and ToNumberString; other columns are
				// added as plain text.
				pdf_code += (i == 1 ? ValdaLor.Code.Utils.ToNumberString(Double.Parse(mr[1].ToString()), false) : mr[i].ToString()) + " - ";
			}
			
		}
		
		
		
		mr.Close();
		
		
		if (pdf_code.Length >= 2)
		{
			// Cutting two characters removes "- " but keeps the space before it, so "A - B - "
			// becomes "A - B ".
			pdf_code = pdf_code.Substring(0, pdf_code.Length - 2);
		}
		pdf_code = " " + pdf_code;
		
		
		
		
		
		return pdf_code;
	}

	private class ReportRow
	{
		public int Id;
		public string Code;
		public string Name;
		public string Title;
		public string Description;
		public string Category;
		public string Status;
		public string Notes;
		public double Measure1;
		public double Measure2;
		public double Measure3;
		public double Measure4;
		public double Measure5;
		public double Measure6;
		public double Measure7;
		public double Measure8;
		public double Measure9;
		public double Measure10;
		public double Measure11;
		public string Remarks;
		public string Source;
	}

}
}
