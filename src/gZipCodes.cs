using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	/// <summary>
	/// Lookups against a text file of lines "ZIP=latitude|longitude". The file is read once into
	/// _zipList and kept until CloseZipLookup clears it.
	/// </summary>
	sealed class gZipCodes
	{
		private static string[] _zipList = null;
		private static bool _reloadData = true;
		/// <summary>
		/// Earth radius in miles, so every distance here is in miles, matching the "Mi." labels.
		/// </summary>
		private static double _earthRadius = 3956.087107103049;
		private static double _thePI = 3.141592653589793;
		/// <summary>
		/// Degrees to radians: degrees / 180 * pi. For example, 45 gives 0.7854.
		/// </summary>
		private static double _theHalf = 180.0;
		private static string _zipCodeLkupFile = "ZipCodeLkup.txt";
		private static string _supportedCountries = "USA";

		/// <summary>
		/// Returns "" when the file is absent. Callers take an empty path as "no data".
		/// </summary>
		private static string ZipCodeFilePath
		{
			get
			{
				string text = _zipCodeLkupFile;
				if (text.Length > 0)
				{
					text = gFiles.ResourceFolder + text;
				}
				if (!File.Exists(text))
				{
					text = "";
				}
				return text;
			}
		}

		internal static void SearchZipCodes(string zipCodeToFind = "", double distanceRadius = 0.0, string filterValue = "")
		{
			string[] array = "USA|Canada".Split('|');
			string supportedCountries = _supportedCountries;
			try
			{
				if (!LoadZipSearchData())
				{
					return;
				}
				// Either a missing zip or a zero radius sends the user through the dialog, which
				// may also change the country. Callers that supply both keep their filterValue
				// unchanged.
				if (zipCodeToFind.Length == 0 || distanceRadius == 0.0)
				{
					dlgZipSearch dlgZipSearch3 = new dlgZipSearch();
					// The dialog takes whole miles, so 12.6 becomes 13.
					int radiusMiles = checked((int)Math.Round(distanceRadius));
					bool flag = dlgZipSearch3.ShowZipSearch(ref array, ref supportedCountries, ref zipCodeToFind, ref radiusMiles);
					distanceRadius = radiusMiles;
					if (!flag)
					{
						return;
					}
					if (supportedCountries.Length > 0)
					{
						// Quotes are doubled because the value goes into a DataTable filter
						// expression.
						filterValue = "Country = '" + supportedCountries.Replace("'", "''") + "'";
					}
				}
				DisplayResults(zipCodeToFind, distanceRadius, filterValue);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				gLogs.WriteToLog(ref ex, true);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Returns 0 when data is missing or the dialog is cancelled, and -1 after an exception.
		/// </summary>
		internal static double FindDistanceBetweenZipCodes(string zipCodeStart, string zipCodeEnd)
		{
			dlgZipDistance dlgZipDistance2 = new dlgZipDistance();
			double result = 0.0;
			try
			{
				if (LoadZipSearchData() && dlgZipDistance2.ShowZipSearch(ref zipCodeStart, ref zipCodeEnd))
				{
					result = CalculateDistanceBetweenZipCodes(zipCodeStart, zipCodeEnd);
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				result = -1.0;
				gLogs.WriteToLog(ref ex, true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				dlgZipDistance2 = null;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 both for an unknown zip and for identical locations, and -1 after an
		/// exception.
		/// </summary>
		internal static double CalculateDistanceBetweenZipCodes(string zipCodeStart, string zipCodeEnd, bool showMessages = true)
		{
			double latitude = 0.0;
			double longitude = 0.0;
			double latitude2 = 0.0;
			double longitude2 = 0.0;
			double result = 0.0;
			try
			{
				if (LoadZipSearchData())
				{
					// Only the first five characters are used, so "12345-6789" looks up "12345".
					if (zipCodeStart.Length > 5)
					{
						zipCodeStart = zipCodeStart.Substring(0, 5);
					}
					if (zipCodeEnd.Length > 5)
					{
						zipCodeEnd = zipCodeEnd.Substring(0, 5);
					}
					if (!GetLocationsByZipCode(ref latitude, ref longitude, zipCodeStart))
					{
						if (showMessages)
						{
							MessageBox.Show("Unable to find the location of the Zip Code '" + zipCodeStart + "'. Please make sure your zip code is valid and entered correctly.", "SearchZipCodes Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else if (!GetLocationsByZipCode(ref latitude2, ref longitude2, zipCodeEnd))
					{
						if (showMessages)
						{
							MessageBox.Show("Unable to find the location of the Zip Code '" + zipCodeEnd + "'. Please make sure your zip code is valid and entered correctly.", "SearchZipCodes Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						result = CalculateDistance(latitude, longitude, latitude2, longitude2);
					}
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				result = -1.0;
				gLogs.WriteToLog(ref ex, true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		internal static void CloseZipLookup()
		{
			try
			{
				_zipList = null;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Returns true at once once cached. The finally block hides the progress window even when
		/// reading fails.
		/// </summary>
		private static bool LoadZipSearchData()
		{
			bool result = false;
			try
			{
				if (_zipList == null)
				{
					string zipCodeFilePath = ZipCodeFilePath;
					if (zipCodeFilePath.Length > 0)
					{
						if (File.Exists(zipCodeFilePath))
						{
							gWait.ShowProgressBar("Reading Zip Codes...");
							_zipList = File.ReadAllLines(zipCodeFilePath);
							result = _zipList != null;
							gWait.ShowProgressBar("");
						}
						else
						{
							gLogs.WriteErrorLog("LoadZipSearchData Failed\r\nUnable to locate the ZipCode lookup file.", "", true);
						}
					}
				}
				else
				{
					result = true;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				gLogs.WriteToLog(ref ex, true);
				result = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				gWait.ShowProgressBar("");
			}
			return result;
		}

		private static void DisplayResults(string zipCodeToCompare, double distance, string filterValue)
		{
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			DataTable dataTable = null;
			// Contacts with a blank zip are excluded before any distance work.
			string text = "Zip_Code <> '' AND " + mData.FILTER_ACTIVE;
			string text2 = Environment.NewLine;
			// Separator of 40 dashes that ends each entry.
			string text3 = Strings.Space(40).Replace(" ", "-");
			double latitude = 0.0;
			double longitude = 0.0;
			double latitude2 = 0.0;
			double longitude2 = 0.0;
			string text4 = "";
			double num = 0.0;
			bool flag = false;
			string value = "Distance < 1 Mi.";
			try
			{
				if (!gBase.AppAllTables().Contains("|Contacts|"))
				{
					return;
				}
				if (!GetLocationsByZipCode(ref latitude, ref longitude, zipCodeToCompare))
				{
					MessageBox.Show("Unable To find the location of the Zip Code '" + zipCodeToCompare + "'. Please make sure your zip code is valid and entered correctly.", "DisplayResults Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if (filterValue.Length > 0)
				{
					text = text + " AND " + filterValue;
				}
				dataTable = gBase.ReadTableData("Contacts", false, 0, text, "Contacts_ID ASC");
				if (dataTable == null)
				{
					MessageBox.Show("There are no Contacts records marked 'Locator' in this database.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				DataTable dataTable2 = dataTable;
				arrayList.Clear();
				arrayList3.Clear();
				for (int num2 = 0; num2 < dataTable2.Rows.Count; num2++)
				{
					if (dataTable2.Rows[num2] == null)
					{
						continue;
					}
					string text5 = dataTable2.Rows[num2]["Zip_Code"].ToString().Trim();
					if (text5.Length > 5)
					{
						text5 = text5.Substring(0, 5);
					}
					gWait.ShowProgressBar("Checking " + text5 + "...");
					// A contact in the searched zip is listed at distance 0 without a lookup. A
					// contact whose zip is not in the file is skipped.
					if (Operators.CompareString(text5, zipCodeToCompare, false) != 0)
					{
						if (GetLocationsByZipCode(ref latitude2, ref longitude2, text5))
						{
							num = CalculateDistance(latitude, longitude, latitude2, longitude2);
							if (num <= distance)
							{
								DataRow dataRow = dataTable2.Rows[num2];
								text4 = ZipLocatorCreateDisplayText(ref dataRow);
								if (text4.Length > 0)
								{
									// For example, 12.3456 is shown as "Distance Approximately
									// 12.35 Mi.".
									string text6 = text4 + text2 + "Distance Approximately " + Strings.FormatNumber(num, 2) + " Mi." + text2 + text3;
									if (num == 0.0)
									{
										text6 = text4 + text2 + value + text2 + text3;
									}
									arrayList.Add(text6);
									arrayList3.Add(num);
									flag = true;
								}
							}
						}
					}
					else
					{
						DataRow dataRow2 = dataTable2.Rows[num2];
						text4 = ZipLocatorCreateDisplayText(ref dataRow2);
						arrayList.Add(text4 + text2 + value + text2 + text3);
						arrayList3.Add(0.0);
						flag = true;
					}
				}
				dataTable2 = null;
				gWait.ShowProgressBar("");
				if (!flag)
				{
					MessageBox.Show("There were no addresses within " + distance.ToString() + " miles of the ZipCode '" + zipCodeToCompare + "'.", "Display Results Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Only the distances are sorted. Entries are then pulled out in that order by
				// matching their distance label.
				arrayList3.Sort();
				for (int j = 0; j < arrayList3.Count; j++)
				{
					num = Conversions.ToDouble(arrayList3[j]);
					gWait.ShowProgressBar("Sorting by " + Conversions.ToString(num) + "...");
					string text7 = value;
					if (num != 0.0)
					{
						// The full label, prefix and separator included, keeps 2.35 from matching
						// an entry showing 12.35.
						text7 = "Distance Approximately " + Strings.FormatNumber(num, 2) + " Mi." + text2 + text3;
					}
					for (int num2 = 0; num2 < arrayList.Count; num2++)
					{
						if (arrayList[num2].ToString().Length > 0 && arrayList[num2].ToString().Contains(text7))
						{
							arrayList2.Add(arrayList[num2].ToString());
							// Blanking a taken entry means a repeated distance value does not add
							// the same entry twice.
							arrayList[num2] = "";
						}
					}
				}
				text4 = "";
				for (int k = 0; k < arrayList2.Count; k++)
				{
					if (arrayList2[k].ToString().Length > 0)
					{
						string text8 = arrayList2[k].ToString();
						gWait.ShowProgressBar("Updating " + text8 + "...");
						text4 = text4 + arrayList2[k].ToString() + text2 + text2;
					}
				}
				gWait.ShowProgressBar("");
				Font font = new Font("Courier New", 9f, FontStyle.Regular);
				gDialogs.ShowTextEditor(text4, false, font, 0, "Search Results for " + zipCodeToCompare);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				gLogs.WriteToLog(ref ex, true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				arrayList.Clear();
				arrayList2.Clear();
				arrayList3.Clear();
				dataTable = null;
				gWait.ShowProgressBar("");
			}
		}

		/// <summary>
		/// Builds the company name, or else first and last name, followed by the address, phones 1
		/// to 3, fax and primary contact. A missing column read before the try throws to the
		/// caller.
		/// </summary>
		private static string ZipLocatorCreateDisplayText(ref DataRow dRow)
		{
			string result = "";
			dRow[0].ToString();
			string text = dRow["Company_Name"].ToString();
			string text2 = dRow["First_Name"].ToString();
			string text3 = dRow["Last_Name"].ToString();
			dRow["Main_Email_Address"].ToString();
			string text4 = "";
			string address = dRow["Address"].ToString();
			string city = dRow["City_Name"].ToString();
			string state = dRow["State_Name"].ToString();
			string zipCode = dRow["Zip_Code"].ToString();
			string text5 = "";
			string text6 = "";
			int num2;
			try
			{
				result = Interaction.IIf(text.Length > 0, text, text2 + " " + text3).ToString().Trim();
				text4 = gText.ConcatenateAddress(address, city, state, zipCode);
				if (text4.Length > 0)
				{
					result = result + "\r\n" + text4;
				}
				string text7 = "";
				num2 = 1;
				do
				{
					text7 = dRow["Phone_" + num2.ToString()].ToString();
					if (text7.Length > 0)
					{
						text5 = ((text5.Length <= 0) ? ("Phone " + num2.ToString() + ": " + text7) : (text5 + "\r\nPhone " + num2.ToString() + ": " + text7));
					}
					num2++;
				}
				while (num2 <= 3);
				text7 = dRow["FAX_Number"].ToString();
				if (text7.Length > 0)
				{
					text5 = ((text5.Length <= 0) ? ("FAX: " + text7) : (text5 + "\r\nFAX    : " + text7));
				}
				if (text5.Length > 0)
				{
					result = result + "\r\n" + text5;
				}
				text6 = dRow["Primary_Contact"].ToString();
				if (text6.Length > 0)
				{
					result = result + "\r\n" + text6;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				result = "";
				gLogs.WriteToLog(ref ex, true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private static bool GetLocationsByZipCode(ref double latitude, ref double longitude, string zipCode)
		{
			bool flag = false;
			string[] array = null;
			try
			{
				if (_zipList != null)
				{
					string[] zipList = _zipList;
					foreach (string text in zipList)
					{
						// Matching "zip=" stops "1234" from matching a "12345=" line. The first
						// matching line wins.
						if (text.StartsWith(zipCode + "="))
						{
							string text2 = text.Substring(text.IndexOf('=') + 1);
							array = text2.Split('|');
							// On a parse failure, latitude may already be overwritten while the
							// method returns false.
							latitude = Conversions.ToDouble(array[0]);
							longitude = Conversions.ToDouble(array[1]);
							flag = true;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				flag = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				array = null;
			}
			return flag;
		}

		/// <summary>
		/// Great-circle (haversine) distance in miles. Two points one degree of latitude apart on
		/// the same meridian come to 3956.09 * 0.017453, about 69.05.
		/// </summary>
		private static double CalculateDistance(double latitude1, double longitude1, double latitude2, double longitude2)
		{
			double result = 0.0;
			checked
			{
				double num = latitude1 / _theHalf * _thePI;
				double num2 = longitude1 / _theHalf * _thePI;
				double num3 = latitude2 / _theHalf * _thePI;
				double num4 = longitude2 / _theHalf * _thePI;
				try
				{
					result = _earthRadius * 2.0 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((num - num3) / 2.0), 2.0) + Math.Cos(num) * Math.Cos(num3) * Math.Pow(Math.Sin((num2 - num4) / 2.0), 2.0)));
				}
				catch (Exception e)
				{
					ProjectData.SetProjectError(e);
					Exception ex = e;
					gLogs.WriteToLog(ref ex, true);
					ProjectData.ClearProjectError();
				}
				return result;
			}
		}
	}
}
