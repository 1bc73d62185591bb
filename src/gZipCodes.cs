/*
 * Answers zip-code distance questions from a lookup text file whose lines have the form
 * <zip>=<latitude>|<longitude>. LoadZipSearchData reads the file once into memory, and
 * GetLocationsByZipCode searches those lines one by one. CalculateDistance turns two coordinate
 * pairs into a great-circle distance in miles. SearchZipCodes asks for a center zip and radius
 * when needed, then DisplayResults lists the contacts within that radius, nearest first, in a text
 * viewer. FindDistanceBetweenZipCodes and CalculateDistanceBetweenZipCodes report the distance
 * between two zips, gWait shows progress while loading and searching, and CloseZipLookup drops the
 * cached lines.
 */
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
	sealed class gZipCodes
	{
		/// <summary>
		/// Caches every line of the lookup file; null means it has not been loaded yet or was
		/// released by CloseZipLookup.
		/// </summary>
		private static string[] _zipList = null;
		private static bool _reloadData = true;
		/// <summary>
		/// The earth's radius in miles, so CalculateDistance returns miles; _thePI and _theHalf
		/// convert degrees to radians.
		/// </summary>
		private static double _earthRadius = 3956.087107103049;
		private static double _thePI = 3.141592653589793;
		private static double _theHalf = 180.0;
		private static string _zipCodeLkupFile = "ZipCodeLkup.txt";
		/// <summary>
		/// Default country handed to the search dialog, which may change it.
		/// </summary>
		private static string _supportedCountries = "USA";

		private static string ZipCodeFilePath
		{
			get
			{
				// Returns an empty string when the file is not in the resource folder, and
				// LoadZipSearchData treats that as no data and returns false.
				string filePath = _zipCodeLkupFile;
				if (filePath.Length > 0)
				{
					filePath = gFiles.ResourceFolder + filePath;
				}
				if (!File.Exists(filePath))
				{
					filePath = "";
				}
				return filePath;
			}
		}

		internal static void SearchZipCodes(string zipCodeToFind = "", double distanceRadius = 0.0, string filterValue = "")
		{
			// Choice list for the dialog; the chosen country comes back in supportedCountries.
			string[] countries = "USA|Canada".Split('|');
			string supportedCountries = _supportedCountries;
			try
			{
				if (!LoadZipSearchData())
				{
					return;
				}
				// The dialog is skipped only when both a zip and a nonzero radius are passed in;
				// in that case filterValue is used as given.
				if (zipCodeToFind.Length == 0 || distanceRadius == 0.0)
				{
					dlgZipSearch zipDialog = new dlgZipSearch();
					// The dialog works in whole miles, so a radius of 2.6 is offered as 3 and
					// comes back as a whole number.
					int radiusMiles = checked((int)Math.Round(distanceRadius));
					bool accepted = zipDialog.ShowZipSearch(ref countries, ref supportedCountries, ref zipCodeToFind, ref radiusMiles);
					distanceRadius = radiusMiles;
					if (!accepted)
					{
						return;
					}
					if (supportedCountries.Length > 0)
					{
						// Single quotes in the country are doubled so they stay inside the quoted
						// literal of the filter expression.
						filterValue = "Country = '" + supportedCountries.Replace("'", "''") + "'";
					}
				}
				DisplayResults(zipCodeToFind, distanceRadius, filterValue);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e, true);
				ProjectData.ClearProjectError();
			}
		}

		internal static double FindDistanceBetweenZipCodes(string zipCodeStart, string zipCodeEnd)
		{
			dlgZipDistance distanceDialog = new dlgZipDistance();
			double result = 0.0;
			try
			{
				// The dialog can replace both zips. Cancelling it or missing data leaves the
				// result at 0, while an exception gives -1.
				if (LoadZipSearchData() && distanceDialog.ShowZipSearch(ref zipCodeStart, ref zipCodeEnd))
				{
					result = CalculateDistanceBetweenZipCodes(zipCodeStart, zipCodeEnd);
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				result = -1.0;
				gLogs.WriteToLog(ref e, true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				distanceDialog = null;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when the data is missing or either zip is not found, and -1 on an exception;
		/// passing showMessages as false suppresses the message boxes.
		/// </summary>
		internal static double CalculateDistanceBetweenZipCodes(string zipCodeStart, string zipCodeEnd, bool showMessages = true)
		{
			double startLatitude = 0.0;
			double startLongitude = 0.0;
			double endLatitude = 0.0;
			double endLongitude = 0.0;
			double result = 0.0;
			try
			{
				if (LoadZipSearchData())
				{
					// Only the first five characters are looked up, so "12345-6789" becomes
					// "12345".
					if (zipCodeStart.Length > 5)
					{
						zipCodeStart = zipCodeStart.Substring(0, 5);
					}
					if (zipCodeEnd.Length > 5)
					{
						zipCodeEnd = zipCodeEnd.Substring(0, 5);
					}
					if (!GetLocationsByZipCode(ref startLatitude, ref startLongitude, zipCodeStart))
					{
						if (showMessages)
						{
							MessageBox.Show("Unable to find the location of the Zip Code '" + zipCodeStart + "'. Please make sure your zip code is valid and entered correctly.", "SearchZipCodes Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else if (!GetLocationsByZipCode(ref endLatitude, ref endLongitude, zipCodeEnd))
					{
						if (showMessages)
						{
							MessageBox.Show("Unable to find the location of the Zip Code '" + zipCodeEnd + "'. Please make sure your zip code is valid and entered correctly.", "SearchZipCodes Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						result = CalculateDistance(startLatitude, startLongitude, endLatitude, endLongitude);
					}
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				result = -1.0;
				gLogs.WriteToLog(ref e, true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		internal static void CloseZipLookup()
		{
			try
			{
				// After this the next lookup rereads the file.
				_zipList = null;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				ProjectData.ClearProjectError();
			}
		}

		private static bool LoadZipSearchData()
		{
			bool result = false;
			try
			{
				// Once the file is loaded, later calls return true without touching it.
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
				gLogs.WriteToLog(ref e, true);
				result = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Hides the progress window on every path, including failure.
				gWait.ShowProgressBar("");
			}
			return result;
		}

		private static void DisplayResults(string zipCodeToCompare, double distance, string filterValue)
		{
			ArrayList entries = new ArrayList();
			ArrayList sortedEntries = new ArrayList();
			ArrayList distances = new ArrayList();
			DataTable contactsTable = null;
			// Contacts without a zip are excluded up front; this is combined with the
			// active-record filter and any caller filter.
			string contactFilter = "Zip_Code <> '' AND " + mData.FILTER_ACTIVE;
			string newLine = Environment.NewLine;
			string separator = Strings.Space(40).Replace(" ", "-");
			double centerLatitude = 0.0;
			double centerLongitude = 0.0;
			double contactLatitude = 0.0;
			double contactLongitude = 0.0;
			string displayText = "";
			double miles = 0.0;
			bool foundAny = false;
			string underOneMileLabel = "Distance < 1 Mi.";
			try
			{
				// AppAllTables gives a pipe-delimited table list; without a Contacts table the
				// search ends quietly.
				if (!gBase.AppAllTables().Contains("|Contacts|"))
				{
					return;
				}
				if (!GetLocationsByZipCode(ref centerLatitude, ref centerLongitude, zipCodeToCompare))
				{
					MessageBox.Show("Unable To find the location of the Zip Code '" + zipCodeToCompare + "'. Please make sure your zip code is valid and entered correctly.", "DisplayResults Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if (filterValue.Length > 0)
				{
					contactFilter = contactFilter + " AND " + filterValue;
				}
				contactsTable = gBase.ReadTableData("Contacts", false, 0, contactFilter, "Contacts_ID ASC");
				if (contactsTable == null)
				{
					MessageBox.Show("There are no Contacts records marked 'Locator' in this database.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				DataTable contacts = contactsTable;
				entries.Clear();
				distances.Clear();
				for (int rowIndex = 0; rowIndex < contacts.Rows.Count; rowIndex++)
				{
					if (contacts.Rows[rowIndex] == null)
					{
						continue;
					}
					string contactZip = contacts.Rows[rowIndex]["Zip_Code"].ToString().Trim();
					if (contactZip.Length > 5)
					{
						contactZip = contactZip.Substring(0, 5);
					}
					// The title changes for each contact, and the same-text check in
					// ShowProgressBar lets consecutive identical zips pass without a repaint.
					gWait.ShowProgressBar("Checking " + contactZip + "...");
					// A contact with exactly the center zip is listed at distance 0 without a
					// lookup, even when its text is empty. Every other contact needs a known
					// location, a distance within the radius and non-empty display text.
					if (Operators.CompareString(contactZip, zipCodeToCompare, false) != 0)
					{
						if (GetLocationsByZipCode(ref contactLatitude, ref contactLongitude, contactZip))
						{
							miles = CalculateDistance(centerLatitude, centerLongitude, contactLatitude, contactLongitude);
							if (miles <= distance)
							{
								DataRow contactRow = contacts.Rows[rowIndex];
								displayText = ZipLocatorCreateDisplayText(ref contactRow);
								if (displayText.Length > 0)
								{
									string entry = displayText + newLine + "Distance Approximately " + Strings.FormatNumber(miles, 2) + " Mi." + newLine + separator;
									// Only an exact zero distance, such as two zips with identical
									// coordinates, gets the under-one-mile label.
									if (miles == 0.0)
									{
										entry = displayText + newLine + underOneMileLabel + newLine + separator;
									}
									entries.Add(entry);
									distances.Add(miles);
									foundAny = true;
								}
							}
						}
					}
					else
					{
						DataRow sameZipRow = contacts.Rows[rowIndex];
						displayText = ZipLocatorCreateDisplayText(ref sameZipRow);
						entries.Add(displayText + newLine + underOneMileLabel + newLine + separator);
						distances.Add(0.0);
						foundAny = true;
					}
				}
				contacts = null;
				gWait.ShowProgressBar("");
				if (!foundAny)
				{
					MessageBox.Show("There were no addresses within " + distance.ToString() + " miles of the ZipCode '" + zipCodeToCompare + "'.", "Display Results Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Sorting reorders only the numbers, so entries are matched back by the distance
				// text they contain. Each matched entry is copied to sortedEntries and blanked.
				// Two contacts at the same distance therefore both move on the first pass, and the
				// repeated distance then finds nothing.
				distances.Sort();
				for (int j = 0; j < distances.Count; j++)
				{
					miles = Conversions.ToDouble(distances[j]);
					gWait.ShowProgressBar("Sorting by " + Conversions.ToString(miles) + "...");
					string distanceLabel = underOneMileLabel;
					if (miles != 0.0)
					{
						// The label is built exactly as the entries were, so Contains finds the
						// entries for this distance.
						distanceLabel = "Distance Approximately " + Strings.FormatNumber(miles, 2) + " Mi." + newLine + separator;
					}
					for (int entryIndex = 0; entryIndex < entries.Count; entryIndex++)
					{
						if (entries[entryIndex].ToString().Length > 0 && entries[entryIndex].ToString().Contains(distanceLabel))
						{
							sortedEntries.Add(entries[entryIndex].ToString());
							entries[entryIndex] = "";
						}
					}
				}
				displayText = "";
				for (int k = 0; k < sortedEntries.Count; k++)
				{
					if (sortedEntries[k].ToString().Length > 0)
					{
						string entryText = sortedEntries[k].ToString();
						gWait.ShowProgressBar("Updating " + entryText + "...");
						displayText = displayText + sortedEntries[k].ToString() + newLine + newLine;
					}
				}
				gWait.ShowProgressBar("");
				// A fixed-width font keeps the separators and labels lined up in the viewer.
				Font font = new Font("Courier New", 9f, FontStyle.Regular);
				gDialogs.ShowTextEditor(displayText, false, font, 0, "Search Results for " + zipCodeToCompare);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e, true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				entries.Clear();
				sortedEntries.Clear();
				distances.Clear();
				contactsTable = null;
				gWait.ShowProgressBar("");
			}
		}

		private static string ZipLocatorCreateDisplayText(ref DataRow dRow)
		{
			string result = "";
			dRow[0].ToString();
			string companyName = dRow["Company_Name"].ToString();
			string firstName = dRow["First_Name"].ToString();
			string lastName = dRow["Last_Name"].ToString();
			dRow["Main_Email_Address"].ToString();
			string fullAddress = "";
			string address = dRow["Address"].ToString();
			string city = dRow["City_Name"].ToString();
			string state = dRow["State_Name"].ToString();
			string zipCode = dRow["Zip_Code"].ToString();
			string phones = "";
			string primaryContact = "";
			int phoneIndex;
			try
			{
				// Uses the company name when present, otherwise first and last name: an empty
				// company with first "A" and last "B" gives "A B".
				result = Interaction.IIf(companyName.Length > 0, companyName, firstName + " " + lastName).ToString().Trim();
				fullAddress = gText.ConcatenateAddress(address, city, state, zipCode);
				if (fullAddress.Length > 0)
				{
					result = result + "\r\n" + fullAddress;
				}
				string phoneOrFax = "";
				phoneIndex = 1;
				// Reads Phone_1 to Phone_3 in turn, and each present phone keeps its own number:
				// if only the first and third are set, the lines are "Phone 1: ..." and "Phone 3:
				// ...".
				do
				{
					phoneOrFax = dRow["Phone_" + phoneIndex.ToString()].ToString();
					if (phoneOrFax.Length > 0)
					{
						phones = ((phones.Length <= 0) ? ("Phone " + phoneIndex.ToString() + ": " + phoneOrFax) : (phones + "\r\nPhone " + phoneIndex.ToString() + ": " + phoneOrFax));
					}
					phoneIndex++;
				}
				while (phoneIndex <= 3);
				phoneOrFax = dRow["FAX_Number"].ToString();
				if (phoneOrFax.Length > 0)
				{
					phones = ((phones.Length <= 0) ? ("FAX: " + phoneOrFax) : (phones + "\r\nFAX    : " + phoneOrFax));
				}
				if (phones.Length > 0)
				{
					result = result + "\r\n" + phones;
				}
				primaryContact = dRow["Primary_Contact"].ToString();
				if (primaryContact.Length > 0)
				{
					result = result + "\r\n" + primaryContact;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				// Any failure, such as a missing column, yields empty text, which DisplayResults
				// skips for contacts in other zips.
				result = "";
				gLogs.WriteToLog(ref e, true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private static bool GetLocationsByZipCode(ref double latitude, ref double longitude, string zipCode)
		{
			bool found = false;
			string[] coordinates = null;
			try
			{
				if (_zipList != null)
				{
					string[] zipList = _zipList;
					foreach (string line in zipList)
					{
						// The "=" in the prefix stops a short zip such as "1234" from matching a
						// line for "12345"; the first matching line wins.
						if (line.StartsWith(zipCode + "="))
						{
							string coordinateText = line.Substring(line.IndexOf('=') + 1);
							coordinates = coordinateText.Split('|');
							latitude = Conversions.ToDouble(coordinates[0]);
							longitude = Conversions.ToDouble(coordinates[1]);
							found = true;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				// A malformed line makes the lookup report not found, though latitude may already
				// hold the value parsed before the failure.
				found = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				coordinates = null;
			}
			return found;
		}

		private static double CalculateDistance(double latitude1, double longitude1, double latitude2, double longitude2)
		{
			double result = 0.0;
			checked
			{
				// Converts degrees to radians, so 90 / 180 * pi gives pi / 2.
				double lat1Radians = latitude1 / _theHalf * _thePI;
				double lon1Radians = longitude1 / _theHalf * _thePI;
				double lat2Radians = latitude2 / _theHalf * _thePI;
				double lon2Radians = longitude2 / _theHalf * _thePI;
				try
				{
					// Haversine formula: two points on the equator one degree of longitude apart
					// give 2 * 3956.09 * asin(sin(0.5 degrees)), about 69.05 miles, and identical
					// points give 0.
					result = _earthRadius * 2.0 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat1Radians - lat2Radians) / 2.0), 2.0) + Math.Cos(lat1Radians) * Math.Cos(lat2Radians) * Math.Pow(Math.Sin((lon1Radians - lon2Radians) / 2.0), 2.0)));
				}
				catch (Exception e)
				{
					ProjectData.SetProjectError(e);
					gLogs.WriteToLog(ref e, true);
					ProjectData.ClearProjectError();
				}
				return result;
			}
		}
	}
}
