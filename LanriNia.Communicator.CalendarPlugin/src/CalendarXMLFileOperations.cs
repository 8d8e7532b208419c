/*
 * Saves appointments to an XML file and reads them back. SaveList writes each appointment's ID,
 * start and end as tick counts, description and reminder flag, in that fixed order, to a temporary
 * file. It then moves that file onto the target or replaces the target with it. LoadListFromFile
 * reads the same five child elements by position and appends the appointments to the caller's
 * list. Errors in either method are reported through ExceptionHandler and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
	internal static class CalendarXMLFileOperations
	{
		public static void SaveList(List<Appointment> appointments, string path, string fileName)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			// With an empty list the old file is deleted and no file is written at
			// all, and that missing file later loads as no appointments.
			if (appointments.Count == 0 && File.Exists(Path.Combine(path, fileName)))
			{
				File.Delete(Path.Combine(path, fileName));
			}
			if (appointments.Count > 0)
			{
				try
				{
					// Writing to a .tmp file first means the target is only swapped in after the
					// whole list is written; a failure while writing leaves any existing file as
					// it was.
					string tempFile = Path.Combine(path, fileName + ".tmp");
					XmlWriter fileWriter = XmlWriter.Create(tempFile);
					fileWriter.WriteStartElement("AppointmentList");
					foreach (Appointment a in appointments)
					{
						fileWriter.WriteStartElement("Appointment");
						fileWriter.WriteElementString("ID", a.AppointmentID.ToString());
						// Only Ticks are stored, so DateTimeKind is not kept; the loader rebuilds
						// each DateTime from the tick count alone.
						fileWriter.WriteElementString("Start", a.Start.Ticks.ToString());
						fileWriter.WriteElementString("End", a.End.Ticks.ToString());
						fileWriter.WriteElementString("Description", a.Description);
						// bool.ToString gives "True" or "False", which the loader compares against
						// true.ToString().
						fileWriter.WriteElementString("Reminder", a.HasReminder.ToString());
						fileWriter.WriteEndElement();
					}
					fileWriter.WriteEndElement();
					fileWriter.Flush();
					fileWriter.Close();
					if (File.Exists(Path.Combine(path, fileName)))
						File.Replace(tempFile, Path.Combine(path, fileName), null);
					else
						File.Move(tempFile, Path.Combine(path, fileName));
				}
				catch (Exception ex)
				{
					ExceptionHandler.ShowException(ex);
				}
			}
		}

		public static void LoadListFromFile(ref List<Appointment> appointments, string path, string file)
		{
			string fileName = Path.Combine(path, file);
			// Appointments are appended to the given list, which is not cleared first; a missing
			// file leaves the list unchanged.
			if (File.Exists(fileName))
			{
				try
				{
					string startTics;
					string endTics;
					XmlReader reader = XmlReader.Create(fileName);
					// These two reads move past the leading nodes. Inside the loop each child is
					// read by position, not by name, so the file must list ID, Start, End,
					// Description and Reminder in exactly the order SaveList writes them.
					reader.Read();
					reader.Read();
					while (reader.Read())
					{
						if (reader.IsStartElement())
						{
							reader.Read();
							string id = reader.ReadString();
							reader.Read();
							startTics = reader.ReadString();
							reader.Read();
							endTics = reader.ReadString();
							reader.Read();
							string description = reader.ReadString();
							reader.Read();
							string reminderString = reader.ReadString();

							// Non-numeric text makes Convert throw FormatException; the catch
							// reports it, and appointments added before that point stay in the
							// list.
							long l = Convert.ToInt64(startTics);
							DateTime start = new DateTime(l);

							long l1 = Convert.ToInt64(endTics);
							DateTime end = new DateTime(l1);

							Int32 i = Convert.ToInt32(id);

							bool reminderBool = false;
							// Only the exact text "True" gives true; any other text, including
							// "true", gives false.
							if (reminderString.Equals(true.ToString()))
							{
								reminderBool = true;
							}
							appointments.Add(new Appointment(i, start, end, description, reminderBool));
						}
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					ExceptionHandler.ShowException(ex);
				}
			}
		}
	}
}
