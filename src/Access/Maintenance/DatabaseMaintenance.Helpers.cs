/*
 * Helpers for a maintenance class built on DataHelper. One helper joins a name and a text with
 * looked-up fragments. The other reads rows over the main connection into FormRecord objects and
 * closes the reader. It then derives a code from each seat number and runs one command per record,
 * keyed by its row.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web.Services;
using ValdaLor.Classes;
using DataAccess;
using Strings;
namespace Access.Maintenance
{
	internal partial class DatabaseMaintenance : DataHelper
	{
		/// <summary>
		/// The name is placed nine times and the text once, after the sixth name, each between
		/// looked-up fragments.
		/// </summary>
		private static string ComposeLabel(string name, string text)
		{
			return StringLookup.Lookup(322992122 << 5 ^ 1745730088) + name
				+ StringLookup.Lookup(395924449 ^ 395974235) + name
				+ StringLookup.Lookup(-1444579062 << 3 ^ 1328057770) + name
				+ StringLookup.Lookup(1079238550 ^ 1079024068) + name
				+ StringLookup.Lookup(-1506937551 ^ -1506888869) + name
				+ StringLookup.Lookup(1030190469 ^ 1029977047) + name
				+ StringLookup.Lookup(-712509263 >> 1 ^ -356467844) + text
				+ StringLookup.Lookup(2122859666 >> 4 ^ 132891439) + name
				+ StringLookup.Lookup(-1594088424 ^ -1593875560) + name
				+ StringLookup.Lookup(~22690189 ^ -22639028) + name
				+ StringLookup.Lookup(435620426 ^ 435438128);
		}
		/// <summary>
		/// The limit is compared only with the first two digits of seats of 100 or more.
		/// </summary>
		private static void LoadSeats(int limit)
		{
			List<FormRecord> list = new List<FormRecord>();
			OleDbDataReader oleDbDataReader = new OleDbCommand(StringLookup.Lookup(-1923038351 >> 4 ^ -120299893), DataHelper.MainConnection).ExecuteReader();
			while (oleDbDataReader.Read())
			{
				FormRecord record = new FormRecord();
				// Each field goes through ToString and int.Parse, so an empty or non-numeric value
				// throws a FormatException.
				record.Row = int.Parse(oleDbDataReader[StringLookup.Lookup(1230958206 << 1 ^ -1832939544)].ToString());
				record.Column = int.Parse(oleDbDataReader[StringLookup.Lookup(2128312169 ^ 2128330015)].ToString());
				record.Seat = int.Parse(oleDbDataReader[StringLookup.Lookup(~-1750034660 ^ 1749819447)].ToString());
				list.Add(record);
			}
			// All rows are buffered and the reader is closed before any command runs.
			oleDbDataReader.Close();
			foreach (FormRecord item in list)
			{
				// Seats below 100 are split after the first digit, e.g. 57 gives "5", separator,
				// "7"; a seat below 10 keeps an empty second part.
				if (item.Seat < 100)
				{
					item.Code = item.Seat.ToString().Substring(0, 1) + StringLookup.Lookup(-1537429757 >> 1 ^ -768648469) + item.Seat.ToString().Substring(1);
				}
				else if (int.Parse(item.Seat.ToString().Substring(0, 2)) > limit)
				{
					item.Code = item.Seat.ToString().Substring(0, 1) + StringLookup.Lookup(-611853266 ^ -611921596) + item.Seat.ToString().Substring(1, 2);
				}
				else
				{
					item.Code = item.Seat.ToString().Substring(0, 2) + StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091202950) + item.Seat.ToString().Substring(2, 1);
				}
				// The code and row are concatenated directly into the command text.
				DataHelper.ExecuteCommand(StringLookup.Lookup(1557644860 >> 4 ^ 97399951) + item.Code + StringLookup.Lookup(2046756000 >> 6 ^ 31765798) + item.Row.ToString());
			}
		}

		private class FormRecord
		{
			public int Row;

			public int Column;

			public int Seat;

			public string Code;
		}

		private sealed class FormNameMatcher
		{
			public string TargetName;

			/// <summary>
			/// Plain string == comparison, so the match is ordinal and case-sensitive.
			/// </summary>
			internal bool MatchesName(AccessForm form)
			{
				return form.Name == TargetName;
			}
		}
	}
}
