using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Aspose.Email;
using Aspose.Email.Calendar;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using ICSharpCode.SharpZipLib.Zip;

namespace OLMConverterWizard
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		
		#region functionsUsed For OLM To PST Conversion
		
		#region ReadFolderStructure
		/// <summary>
		/// Takes the saving type, the destination PST folder or base directory, the archive path
		/// and a starting folder name. folderInfo_Write, folderPath and strCurrentFolder are
		/// overwritten for each entry, so the values passed in act only as the root for every
		/// entry. Nothing is returned and errors are caught inside, so callers see progress only
		/// through UpdateProcessedCount and the shared fields.
		/// </summary>
		public void ReadFolderStructure(
			int iSavingType,
			FolderInfo folderInfo_Write,
			string folderPath,
			string strTreePath,
			string strCurrentFolder)
		{
			int iCounter = 0;
			// Everything below sits in a catch-all. An error outside the per-entry handling, such
			// as the archive failing to open, ends the method without any report.
			try
			{
				// Used by the mbox paths (types 4 and 12). A writer is opened for the current
				// entry's destination, used when the message is written, and closed at the end of
				// that entry, so each entry reopens its file, in append mode if the file exists.
				MboxrdStorageWriter objMboxWriter = null;
				FileStream objMboxStream = null;
				// Set only for saving type 2 when the entry is a calendar file; the calendar
				// branch writes its numbered and combined ICS files here.
				string strCalendarOutputPath = string.Empty;
				// Starts as an empty folder object so TotalCount can be read for type 11 before
				// any server folder is created. When CreateFolder throws, the folder from the last
				// successful call stays in use for counting and appending.
				ExchangeFolderInfo objExchangeFolder = new ExchangeFolderInfo();
				UpdateProcessedCount(0);
				// The root PST folder and base path are kept aside because the per-entry descent
				// overwrites the parameters; each entry starts again from these before walking its
				// own path.
				FolderInfo objRootFolderInfo = folderInfo_Write;
				string strRootFolderPath = folderPath;
				// The classification flags live outside the entry loop. They are cleared only when
				// a selected path matches, and the first-line check can only set them, so they are
				// recomputed for every entry that goes on to be converted.
				bool blIsOPFFile = false, blIsCalendarOPFFile = false;
				// Running item number. It names the temporary files for each entry, is reset to
				// zero when a contact or calendar file is parsed, and serves as the saved count
				// for contact CSV exports and for the numbered contact and calendar files.
				int iItemsCounter = 0;
				int iConvertedCount = 0;
				// Temporary data folder under TMP_PATH that receives the extracted entry text, the
				// converted message files and attachment files; it is also published through
				// outputFolderPath.
				string strDataFilePath = TMP_PATH + StringTable.Get(1419);
				outputFolderPath = strDataFilePath;

				#region Code to remove datavalue folder if already exist
				// The data folder is emptied by deleting and recreating it, so files from an
				// earlier call are not picked up. If deletion fails the error is ignored and old
				// files may remain.
				try
				{
					if (Directory.Exists(strDataFilePath))
					{
						Directory.Delete(strDataFilePath, true);
						Directory.CreateDirectory(strDataFilePath);

					}
					else
					{
						Directory.CreateDirectory(strDataFilePath);
					}
				}
				catch
				{
				}
				#endregion

				// The archive is opened twice. This raw stream feeds the sequential ZipInputStream
				// that drives the loop, while ZipFile opens the same path for random-access reads
				// of one entry's content.
				FileStream fileStream = File.OpenRead(strTreePath);
				try
				{
					ZipInputStream zipInputStream = new ZipInputStream(fileStream);

					// ZipFile gives a separate stream per entry, used for the first-line check and
					// for copying the entry text, without moving the position of the sequential
					// reader.
					ZipFile zipFile = new ZipFile(strTreePath);
					// The loop advances only through GetNextEntry. Any path that leaves an entry
					// early must call it itself before continue, as the attachment and skip
					// branches do.
					ZipEntry zipEntry = zipInputStream.GetNextEntry();

					int iCount = 0;

					// Ends when the archive has no more entries, on cancellation, when the demo
					// limit breaks out, or when advancing after an error fails.
					while (zipEntry != null)
					{
						try
						{
							// bSkipCurrentItem is cleared for each entry. ConvertMessage or other
							// code may set it to abandon the current item, and the inner loops
							// below check it.
							this.bSkipCurrentItem = false;
							if (this.isProcessCancelled)
								break;

							iCounter++;

							bool blIsCalendarExport = false;
							bool isPathFound = false;
							string str = string.Empty;
							string strFileName = string.Empty;

							try
							{
								// The entry name holds the full archive path. strFileName keeps it
								// whole for the attachment test later, while str is cut down to
								// the folder part: for an entry named a/b/c.xml, str becomes a/b,
								// and a name with no '/' is kept whole.
								str = zipEntry.Name;

								strFileName = str;
								int iSlashPos = str.LastIndexOf('/');
								if (iSlashPos != -1)
								{
									str = str.Substring(0, iSlashPos);
								}
								// The folder path's separator is rewritten to the string-table
								// separator so that it can be compared with the entries of
								// ListSelectedPath.
								str = str.Replace(StringTable.Get(12807), StringTable.Get(1451));

								// Selected paths are tried from last to first, and the first one
								// that matches wins. An entry that matches none keeps isPathFound
								// false and is not converted.
								for (int intCounter = this.ListSelectedPath.Count - 1; intCounter >= 0; intCounter--)
								{
									string strPath1 = this.ListSelectedPath[intCounter];

									// Selected paths carry the archive path in front. When a
									// selected path is longer, that prefix plus one separator
									// character is removed: with an archive path of 20 characters
									// and a selected path of 35, the first 21 characters go and 14
									// remain. A shorter selected path is compared as it stands.
									if (strTreePath.Length + 1 < strPath1.Length)
										strPath1 = strPath1.Remove(0, strTreePath.Length + 1);

									// A case-insensitive exact match means the entry sits directly
									// in a selected folder. The folder's name suffix then decides
									// whether its items are treated as contacts or as calendar
									// events.
									if (string.Compare(strPath1, str, true) == 0)
									{
										blIsOPFFile = false;
										blIsCalendarOPFFile = false;

										if (strPath1.ToLower().EndsWith(StringTable.Get(12810)))
											blIsOPFFile = true;
										else if (strPath1.ToLower().EndsWith(StringTable.Get(12835)) || strPath1.ToLower().EndsWith(StringTable.Get(12852)))
											blIsCalendarOPFFile = true;
										else if (strPath1 != StringTable.Get(12871)
														&& (strPath1 == StringTable.Get(2686) || strPath1 == StringTable.Get(12882) || iCount == 6))
											blIsOPFFile = true;
										else if (strPath1 != StringTable.Get(12871)
														&& (strPath1 == StringTable.Get(12907) || iCount == 11))
											blIsCalendarOPFFile = true;

										isPathFound = true;
										break;
									}
									else
									{
										// Otherwise the entry may sit in a subfolder of the
										// selected path, so str must start with the selected path
										// plus the string-table separator. Unlike the exact match
										// above, this test uses the culture-sensitive,
										// case-sensitive IndexOf.
										string strPath2 = strPath1 + StringTable.Get(12924);

										if (str.IndexOf(strPath2, 0) == 0)
										{
											blIsOPFFile = false;
											blIsCalendarOPFFile = false;

											if (strPath1.ToLower().EndsWith(StringTable.Get(12810)))
												blIsOPFFile = true;
											else if (strPath1.ToLower().EndsWith(StringTable.Get(12835)) || strPath1.ToLower().EndsWith(StringTable.Get(12852)))
												blIsCalendarOPFFile = true;
											else if (strPath1 != StringTable.Get(12871)
															&& (strPath1 == StringTable.Get(2686) || strPath1 == StringTable.Get(12882) || iCount == 6))
												blIsOPFFile = true;
											else if (strPath1 != StringTable.Get(12871)
															&& (strPath1 == StringTable.Get(12907) || iCount == 11))
												blIsCalendarOPFFile = true;

											isPathFound = true;
											break;
										}
									}
								}

								#region CheckContact Files
								// Content check: the first line of each file entry is read through
								// ZipFile and compared with two string-table prefixes. A match
								// marks the entry as calendar or contact data whatever its folder
								// is called. The check can set a flag but never clears one, and an
								// empty entry (null first line) throws and is ignored.
								try
								{
									if (zipEntry.IsFile == true)
									{
										Stream objVar = zipFile.GetInputStream(zipEntry);

										using (StreamReader objOLMReader = new StreamReader(objVar))
										{
											string strFirstLine = objOLMReader.ReadLine();
											if (strFirstLine.IndexOf(StringTable.Get(12981), 0) == 0)
											{
												blIsCalendarOPFFile = true;
											}
											else if (strFirstLine.IndexOf(StringTable.Get(13008), 0) == 0)
											{
												blIsOPFFile = true;
											}
											objOLMReader.Close();
										}
									}
								}
								catch
								{
								}
								#endregion
							}
							catch
							{
							}

							// The contacts-only and calendar-only options drop every entry that is
							// not classified as their kind, even when its path was selected.
							if (chkContactsOnly.Checked && !blIsOPFFile)
								isPathFound = false;
							else if (chkCalendarOnly.Checked && !blIsCalendarOPFFile)
								isPathFound = false;

							// Only file entries under a selected path are converted; directory
							// entries and unselected files go straight to GetNextEntry.
							if (isPathFound && zipEntry.IsFile)
							{
								// In a demo run, the whole loop stops once iConvertedCount reaches
								// 25.
								if (bIsDemoVersion && iConvertedCount == 25)
									break;

								string strEmlFile = string.Empty;
								string strCurrentFolder1 = str;
								// An entry at the archive root has an empty folder part and gets a
								// default folder name from the string table.
								if (strCurrentFolder1.Length == 0)
								{
									strCurrentFolder1 = StringTable.Get(13038);
								}

								// The descent below rewrites folderInfo_Write and folderPath, so
								// both are reset to the roots for each entry.
								folderInfo_Write = objRootFolderInfo;
								folderPath = strRootFolderPath;
								strCurrentFolder = strCurrentFolder1;

								string strDisplayFolder = strCurrentFolder;
								// The progress label shows at most the last 40 characters of the
								// folder path, led by a string-table prefix. A 55-character path
								// loses its first 15 characters.
								if (strDisplayFolder.Length > 40)
								{
									strDisplayFolder = strDisplayFolder.Remove(0, strDisplayFolder.Length - 40);
									strDisplayFolder = StringTable.Get(1379) + strDisplayFolder;
								}
								this.currentFileName = strDisplayFolder;

								string strCurrentFolder2 = str;

								int iPos = 1;
								// A folder path holding the string-table marker is cut before it.
								// Substring(0, pos - 1) also drops the character just before the
								// marker. A marker at position 0 makes the length negative; the
								// exception is caught by the per-entry handler, which moves on to
								// the next entry.
								int iBangPos = strCurrentFolder2.IndexOf(StringTable.Get(13047), 0);
								if (iBangPos != -1)
								{
									strCurrentFolder2 = strCurrentFolder2.Substring(0, iBangPos - 1);
								}

								// Saving type 0: each backslash-separated segment of the folder
								// path becomes a new PST subfolder or reuses an existing one.
								// folderInfo_Write ends on the leaf folder, where the message is
								// added.
								if (iSavingType == 0)
								{
									#region Save PST

									// Each pass consumes one segment. For A\B\C it handles A, then
									// B. The last pass finds no backslash, handles C in the else
									// branch and breaks.
									while (iPos != -1)
									{
										iPos = strCurrentFolder2.IndexOf('\\');

										if (iPos != -1)
										{
											string strToken = strCurrentFolder2.Substring(0, iPos);
											// Anything from '!' onward is dropped from a segment
											// name.
											int iNewlinePos = strToken.IndexOf('!', 0);
											if (iNewlinePos != -1)
											{
												strToken = strToken.Remove(iNewlinePos, strToken.Length - iNewlinePos);
											}
											string newFID = string.Empty;

											// With the remove-characters option, the name written
											// to the PST goes through ReplaceInvalidChars, while
											// imapPath keeps the original name for the suffix
											// tests. An empty result leaves the original name in
											// use.
											if (cbxRemoveChars.Checked)
											{
												newFID = ReplaceInvalidChars(strToken);
											}

											string imapPath = strToken;

											if (newFID.Length > 0)
												strToken = newFID;

											// An existing child with this name is reused, so
											// entries of the same folder land in one PST folder
											// instead of creating duplicates.
											FolderInfo objParentFolderInfo = folderInfo_Write.GetSubFolder(strToken, true);

											if (objParentFolderInfo == null)
											{
												// For a new folder, the suffix of the lower-cased
												// original name picks the container class or the
												// predefined folder type. The tests run in order and
												// the first match wins.
												if (imapPath.ToLower().EndsWith(StringTable.Get(13102)))
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13113));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13142)) || iCount == 15)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13153));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13170)))
												{
													// Standard folders such as Inbox are created as
													// predefined folders only when the current folder is
													// the PST root. Deeper down, or if creation throws,
													// a plain subfolder with the string-table class is
													// added instead.
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strToken, StandardIpmFolder.Inbox);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13200)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strToken, StandardIpmFolder.DeletedItems);
														}
														catch
														{
															// For deleted items the fallback differs: when
															// creation throws, the existing predefined Deleted
															// Items folder is used rather than adding a new
															// subfolder.
															folderInfo_Write = pstStorage.GetPredefinedFolder(StandardIpmFolder.DeletedItems);
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13227)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strToken, StandardIpmFolder.Drafts);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13240))
													|| imapPath.ToLower().EndsWith(StringTable.Get(13261)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strToken, StandardIpmFolder.SentItems);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13270)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strToken, StandardIpmFolder.Outbox);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(12835))
													|| imapPath.ToLower().EndsWith(StringTable.Get(12852)) || iCount == 11)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13283));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(11263))
													|| imapPath.ToLower().EndsWith(StringTable.Get(12810)) || iCount == 6)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strToken, StringTable.Get(13314));
												}
												else
												{
													#region OTHER FOLDERS
													// Names that match no suffix become plain subfolders
													// with no container class given.
													folderInfo_Write = folderInfo_Write.AddSubFolder(strToken);
													#endregion
												}
											}
											else
											{
												folderInfo_Write = objParentFolderInfo;
											}

											// Removes the consumed segment and its backslash, so
											// A\B\C becomes B\C.
											strCurrentFolder2 = strCurrentFolder2.Remove(0, iPos + 1);
										}
										else
										{
											// Leaf segment: the same rules apply as above, except
											// that the content flags from the first-line check can
											// also pick the calendar or contact class. A leaf
											// folder holding such files can get that class
											// whatever it is called.
											int iNewlinePos = strCurrentFolder2.IndexOf('!', 0);
											if (iNewlinePos != -1)
											{
												strCurrentFolder2 = strCurrentFolder2.Remove(iNewlinePos, strCurrentFolder2.Length - iNewlinePos);
											}
											string newFID = string.Empty;

											if (cbxRemoveChars.Checked)
											{
												newFID = ReplaceInvalidChars(strCurrentFolder2);
											}

											string imapPath = strCurrentFolder2;

											if (newFID.Length > 0)
												strCurrentFolder2 = newFID;

											FolderInfo objParentFolderInfo = folderInfo_Write.GetSubFolder(strCurrentFolder2, true);

											if (objParentFolderInfo == null)
											{
												if (imapPath.ToLower().EndsWith(StringTable.Get(13102)))
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13113));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13142)) || iCount == 15)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13153));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13170)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strCurrentFolder2, StandardIpmFolder.Inbox);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13200)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strCurrentFolder2, StandardIpmFolder.DeletedItems);
														}
														catch
														{
															folderInfo_Write = pstStorage.GetPredefinedFolder(StandardIpmFolder.DeletedItems);
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13227)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strCurrentFolder2, StandardIpmFolder.Drafts);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13240))
													|| imapPath.ToLower().EndsWith(StringTable.Get(13261)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strCurrentFolder2, StandardIpmFolder.SentItems);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(13270)))
												{
													if (folderInfo_Write == pstStorage.RootFolder)
													{
														try
														{
															folderInfo_Write = pstStorage.CreatePredefinedFolder(strCurrentFolder2, StandardIpmFolder.Outbox);
														}
														catch
														{
															folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
														}
													}
													else
														folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13181));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(12835))
													|| imapPath.ToLower().EndsWith(StringTable.Get(12852)) || iCount == 11 || blIsCalendarOPFFile)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13283));
												}
												else if (imapPath.ToLower().EndsWith(StringTable.Get(11263))
													|| imapPath.ToLower().EndsWith(StringTable.Get(12810)) || iCount == 6 || blIsOPFFile)
												{
													folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2, StringTable.Get(13314));
												}
												else
												{
													#region OTHER FOLDERS
													folderInfo_Write = folderInfo_Write.AddSubFolder(strCurrentFolder2);
													#endregion
												}
											}
											else
											{
												folderInfo_Write = objParentFolderInfo;
											}

											// After the leaf, folderInfo_Write is the folder the
											// item goes into, and the loop ends.
											break;
										}
									}

									#endregion
								}
								else if (iSavingType == 11)
								{
									// Saving type 11: a matching server folder is created for mail
									// folders only.
									if (isPathFound)
									{
										try
										{
											string folderTemp = String.Empty;
											// The folder name is taken from 12 characters past the
											// start of the last occurrence of the string-table
											// text, or the whole path when that text does not
											// occur.
											int lastIndex = strCurrentFolder2.LastIndexOf(StringTable.Get(13337));
											if (lastIndex != -1)
											{
												folderTemp = strCurrentFolder2.Substring(lastIndex + 12);
											}
											else
											{
												folderTemp = strCurrentFolder2;
											}

											// Folders judged by their suffix to hold contacts or
											// calendar items get no server folder.
											bool blIsContactFolder = strCurrentFolder2.ToLower().EndsWith(StringTable.Get(11263))
												|| strCurrentFolder2.ToLower().EndsWith(StringTable.Get(12810)) || iCount == 6;
											bool blIsCalendarFolder = strCurrentFolder2.ToLower().EndsWith(StringTable.Get(12835))
												|| strCurrentFolder2.ToLower().EndsWith(StringTable.Get(12852));

											if (!blIsContactFolder && !blIsCalendarFolder)
											{
												// Separators are turned back into the archive form,
												// and the path is appended to strImapPath before
												// CreateFolder is called under the mailbox root.
												string imapFolderPath = folderTemp.Replace(StringTable.Get(1451), StringTable.Get(12807));

												string imapPath = strImapPath + StringTable.Get(12807) + imapFolderPath;

												// Any failure is swallowed, and objExchangeFolder
												// keeps the folder from the last successful call.
												objExchangeFolder = Client.CreateFolder(mailboxInfo.RootUri, imapPath);
											}
										}
										catch (Exception)
										{
										}
									}
								}
								else if (iSavingType == 12)
								{
									// Saving type 12: each segment becomes an mbox file plus a
									// sibling directory that holds its subfolders; the directory
									// name adds a string-table suffix. Under base R with A\B, the
									// files are R+sep+A and R\A+suffix+sep+B, and the directories
									// are R\A+suffix and R\A+suffix\B+suffix.
									while (iPos != -1)
									{
										iPos = strCurrentFolder2.IndexOf('\\');

										if (iPos != -1)
										{
											string strToken = strCurrentFolder2.Substring(0, iPos);
											int iNewlinePos = strToken.IndexOf('!', 0);
											if (iNewlinePos != -1)
											{
												strToken = strToken.Remove(iNewlinePos, strToken.Length - iNewlinePos);
											}

											try
											{
												// The writer of the previous level is closed before
												// the next file is opened, so only the leaf's writer
												// is still open when the message is written.
												if (objMboxStream != null)
												{
													objMboxStream.Close();
													objMboxStream = null;
												}
												if (objMboxWriter != null)
												{
													objMboxWriter.Dispose();
													objMboxWriter = null;
												}
											}
											catch
											{
											}

											string strMboxFile = folderPath + StringTable.Get(1451) + strToken;
											folderPath = folderPath + '\\' + strToken + StringTable.Get(13360);
											// mboxFilePath is a shared field; for this entry it
											// ends on the leaf file.
											mboxFilePath = strMboxFile;

											if (!Directory.Exists(folderPath))
												Directory.CreateDirectory(folderPath);

											// A new file is created. An existing file is opened
											// for append, so messages written by earlier entries
											// of the same folder are kept.
											if (!File.Exists(mboxFilePath))
											{
												objMboxStream = new FileStream(mboxFilePath, FileMode.Create, FileAccess.Write);
												objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
											}
											else
											{
												objMboxStream = new FileStream(mboxFilePath, FileMode.Append, FileAccess.Write);
												objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
											}

											strCurrentFolder2 = strCurrentFolder2.Remove(0, iPos + 1);
										}
										else
										{
											int iNewlinePos = strCurrentFolder2.IndexOf('!', 0);
											if (iNewlinePos != -1)
											{
												strCurrentFolder2 = strCurrentFolder2.Remove(iNewlinePos, strCurrentFolder2.Length - iNewlinePos);
											}

											try
											{
												if (objMboxStream != null)
												{
													objMboxStream.Close();
													objMboxStream = null;
												}
												if (objMboxWriter != null)
												{
													objMboxWriter.Dispose();
													objMboxWriter = null;
												}
											}
											catch
											{
											}

											string strToken = strCurrentFolder2;
											string strMboxFile = folderPath + StringTable.Get(1451) + strToken;
											folderPath = folderPath + '\\' + strToken + StringTable.Get(13360);
											mboxFilePath = strMboxFile;

											if (!Directory.Exists(folderPath))
												Directory.CreateDirectory(folderPath);

											// For the leaf, totalItemExist is set to the number of
											// messages already in the file, or zero for a new
											// file, so the demo limit and progress count what the
											// file holds.
											if (!File.Exists(mboxFilePath))
											{
												totalItemExist = 0;
												objMboxStream = new FileStream(mboxFilePath, FileMode.Create, FileAccess.Write);
												objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
											}
											else
											{
												FileStream objReadStream = null;
												try
												{
													objReadStream = new FileStream(mboxFilePath, FileMode.Open, FileAccess.Read);
													// The count is read through a separate read-only
													// stream that is closed before the append stream
													// opens. If reading fails, totalItemExist keeps its
													// previous value.
													MboxrdStorageReader objMboxReader = new MboxrdStorageReader(objReadStream, false);
													totalItemExist = objMboxReader.GetTotalItemsCount();
													if (objReadStream != null)
													{
														objReadStream.Close();
														objReadStream = null;
													}
													if (objMboxReader != null)
													{
														objMboxReader.Dispose();
														objMboxReader = null;
													}
												}
												catch
												{
													if (objReadStream != null)
														objReadStream.Close();
												}

												objMboxStream = new FileStream(mboxFilePath, FileMode.Append, FileAccess.Write);
												objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
											}
											break;
										}
									}
								}
								else
								{
									// Other saving types: in type 2, a calendar file goes to its
									// own directory, named from the destination text box plus '_'
									// and a string-table name, and created on first use.
									try
									{
										if (iSavingType == 2 && blIsCalendarOPFFile)
										{
											blIsCalendarExport = true;
											strCalendarOutputPath = txtDirLocation.Text + '_' + StringTable.Get(12907);
											if (!Directory.Exists(strCalendarOutputPath))
												Directory.CreateDirectory(strCalendarOutputPath);
										}
									}
									catch
									{
									}

									// Mail items mirror the folder path as directories under
									// folderPath; calendar exports and contact files leave
									// folderPath at the base. For A\B under base R, the
									// directories R\A and R\A\B are created.
									if (!blIsCalendarExport && !blIsOPFFile)
									{
										while (iPos != -1)
										{
											iPos = strCurrentFolder2.IndexOf('\\');

											if (iPos != -1)
											{
												string strToken = strCurrentFolder2.Substring(0, iPos);
												int iNewlinePos = strToken.IndexOf('!', 0);
												if (iNewlinePos != -1)
												{
													strToken = strToken.Remove(iNewlinePos, strToken.Length - iNewlinePos);
												}

												folderPath = folderPath + '\\' + strToken;
												if (!Directory.Exists(folderPath))
													Directory.CreateDirectory(folderPath);

												strCurrentFolder2 = strCurrentFolder2.Remove(0, iPos + 1);
											}
											else
											{
												int iNewlinePos = strCurrentFolder2.IndexOf('!', 0);
												if (iNewlinePos != -1)
												{
													strCurrentFolder2 = strCurrentFolder2.Remove(iNewlinePos, strCurrentFolder2.Length - iNewlinePos);
												}

												folderPath = folderPath + '\\' + strCurrentFolder2;
												if (!Directory.Exists(folderPath))
													Directory.CreateDirectory(folderPath);
												break;
											}
										}
									}
								}

								// Saving type 4: the mbox file sits inside the current directory
								// and takes that directory's last name component. For folderPath
								// R\A\B the file is R\A\B + sep + B + string-table extension.
								if (iSavingType == 4)
								{
									string strMboxName = string.Empty;
									int iLastSlash = folderPath.LastIndexOf('\\');
									if (iLastSlash != -1)
									{
										strMboxName = folderPath.Substring(iLastSlash + 1);
									}
									string strMboxFilePath = folderPath + StringTable.Get(1451) + strMboxName + StringTable.Get(13369);

									// An existing file is counted and reopened for append, after
									// closing any writer still open from an earlier entry. A new
									// file starts totalItemExist at zero.
									if (File.Exists(strMboxFilePath))
									{
										try
										{
											if (objMboxStream != null)
											{
												objMboxStream.Close();
												objMboxStream = null;
											}
											if (objMboxWriter != null)
											{
												objMboxWriter.Dispose();
												objMboxWriter = null;
											}
										}
										catch
										{
										}

										FileStream objReadStream = null;
										try
										{
											objReadStream = new FileStream(strMboxFilePath, FileMode.Open, FileAccess.Read);
											MboxrdStorageReader objMboxReader = new MboxrdStorageReader(objReadStream, false);
											totalItemExist = objMboxReader.GetTotalItemsCount();
											if (objReadStream != null)
											{
												objReadStream.Close();
												objReadStream = null;
											}
											if (objMboxReader != null)
											{
												objMboxReader.Dispose();
												objMboxReader = null;
											}
										}
										catch
										{
											if (objReadStream != null)
												objReadStream.Close();
										}

										objMboxStream = new FileStream(strMboxFilePath, FileMode.Append, FileAccess.Write);
										objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
									}
									else
									{
										totalItemExist = 0;
										objMboxStream = new FileStream(strMboxFilePath, FileMode.Create, FileAccess.Write);
										objMboxWriter = new MboxrdStorageWriter(objMboxStream, false);
									}
								}

								// iSavedCount is how many items the destination already holds; it
								// feeds the demo limit and the progress number. Its source depends
								// on the saving type.
								int iSavedCount = 0;
								try
								{
									if (this.isProcessCancelled)
										break;

									// True here means the item may be processed. It turns false
									// only in a demo run once 25 items are saved.
									bool bHasLimitReached = true;

									if (iSavingType == 0)
										iSavedCount = folderInfo_Write.ContentCount;
									else if (iSavingType == 4 || iSavingType == 12)
										iSavedCount = totalItemExist;
									else if (iSavingType == 10)
										iSavedCount = iConvertedCount;
									else if (iSavingType == 11)
										iSavedCount = objExchangeFolder.TotalCount;
									else if (chkContactsOnly.Checked
										&& (iContactExportFormat == 1 || iContactExportFormat == 2 || iContactExportFormat == 3 || iContactExportFormat == 4))
										iSavedCount = iItemsCounter;
									else
									{
										// The fallback counts the files in the destination
										// directory. A directory holding 10 files gives 10, so the
										// next item is reported as the 11th.
										DirectoryInfo objFolderInfo = new DirectoryInfo(folderPath);
										iSavedCount = objFolderInfo.GetFiles().Length;
									}

									if (bIsDemoVersion && iSavedCount >= 25)
									{
										bHasLimitReached = false;
									}

									if (bHasLimitReached)
									{
										// The counter is raised before use, so the temporary files
										// of the first converted entry carry number 1.
										iItemsCounter++;
										UpdateProcessedCount(iSavedCount + 1);

										// Entries whose full name contains the string-table marker
										// hold attachment data. Their bytes are copied into the
										// data folder under the entry's own file name, and nothing
										// is converted.
										if (strFileName.IndexOf(StringTable.Get(13047), 0) != -1)
										{
											int iNamePos = zipEntry.Name.LastIndexOf('/');
											if (iNamePos != -1)
											{
												try
												{
													string strAttachmentName = zipEntry.Name.Substring(iNamePos + 1);
													// '<', '>' and '\' in the file name are replaced by
													// '_', and an existing file of that name is
													// replaced.
													strAttachmentName = strAttachmentName.Replace('<', '_');
													strAttachmentName = strAttachmentName.Replace('>', '_');
													strAttachmentName = strAttachmentName.Replace('\\', '_');

													string strAttachmentPath = strDataFilePath + StringTable.Get(1451) + strAttachmentName;
													if (File.Exists(strAttachmentPath))
														File.Delete(strAttachmentPath);

													using (FileStream objOutStream = File.Create(strAttachmentPath))
													{
														try
														{
															// Bytes come from the sequential ZipInputStream,
															// which GetNextEntry has already positioned on this
															// entry. The first read asks for 2048 bytes, each
															// later read for at most the previous read's count,
															// and a read of 0 marks the end of the entry.
															int iSize = 2048;
															byte[] buffer = new byte[iSize];
															while (true)
															{
																iSize = zipInputStream.Read(buffer, 0, iSize);
																if (iSize > 0)
																	objOutStream.Write(buffer, 0, iSize);
																else
																	break;
															}
															objOutStream.Close();
														}
														catch
														{
														}
													}
												}
												catch
												{
												}
											}
											// continue skips the advance at the end of the loop
											// body, so the next entry is fetched here.
											zipEntry = zipInputStream.GetNextEntry();
											continue;
										}

										// The entry's full text is copied into a numbered file in
										// the data folder: counter 7 gives the string-table
										// prefix, 7 and the extension. An existing file of that
										// name is replaced.
										string strItemFile = strDataFilePath + StringTable.Get(13777) + iItemsCounter.ToString() + StringTable.Get(13792);
										try
										{
											if (File.Exists(strItemFile))
												File.Delete(strItemFile);

											Stream objEntryStream = zipFile.GetInputStream(zipEntry);
											using (StreamReader objReader = new StreamReader(objEntryStream))
											{
												using (StreamWriter objWriter = File.CreateText(strItemFile))
												{
													objWriter.Write(objReader.ReadToEnd());
													objWriter.Close();
												}
											}
										}
										catch
										{
										}

										// A second path with the same number and another extension
										// receives the converted message. Any leftover file of
										// that name is deleted first, so the existence check below
										// reflects this entry only.
										strEmlFile = strDataFilePath + StringTable.Get(13777) + iItemsCounter.ToString() + StringTable.Get(13801);
										try
										{
											if (File.Exists(strEmlFile))
												File.Delete(strEmlFile);
										}
										catch
										{
										}

										try
										{
											// Only mail entries go through ConvertMessage. For
											// contact and calendar entries the extracted text
											// itself is parsed, so strEmlFile is pointed at it.
											if (File.Exists(strItemFile) && !blIsOPFFile && !blIsCalendarOPFFile)
											{
												ConvertMessage(strItemFile, strEmlFile);
												// If the conversion flagged the item to be skipped,
												// the next entry is fetched here, because continue
												// skips the rest of the body.
												if (this.bSkipCurrentItem)
												{
													zipEntry = zipInputStream.GetNextEntry();
													continue;
												}
											}
											else
											{
												strEmlFile = strItemFile;
											}
										}
										catch
										{
										}

										// Work continues when a converted file exists or the entry
										// is contact or calendar data. A mail entry whose
										// conversion produced no file is dropped without notice.
										if (File.Exists(strEmlFile) || blIsOPFFile || blIsCalendarOPFFile)
										{
											if (blIsOPFFile)
											{
												#region contacts

												// Each contact is written to one fixed temporary
												// vCard path, which is rewritten for every contact.
												string strVcfFile = TMP_PATH + StringTable.Get(13810) + StringTable.Get(13825);
												if (File.Exists(strVcfFile))
													File.Delete(strVcfFile);

												if (File.Exists(strEmlFile))
												{
													XmlTextReader objXmlReader = null;
													try
													{
														string strOtherPhone = string.Empty;
														string strBusinessPhone = string.Empty;
														string strHomePhone = string.Empty;
														string strMobilePhone = string.Empty;
														string strBusinessFax = string.Empty;
														string strHomeFax = string.Empty;
														string strEmail = string.Empty;
														string strFirstName = string.Empty;
														string strMiddleName = string.Empty;
														string strLastName = string.Empty;
														string strSuffix = string.Empty;
														string strTitle = string.Empty;
														string strDepartment = string.Empty;
														string strHomePostalCode = string.Empty;
														string strHomeStreet = string.Empty;
														string strHomeState = string.Empty;
														string strHomeCity = string.Empty;
														string strHomeAddress2 = string.Empty;
														string strBusinessPostalCode = string.Empty;
														string strBusinessStreet = string.Empty;
														string strBusinessState = string.Empty;
														string strBusinessCity = string.Empty;
														string strBusinessAddress2 = string.Empty;
														string strWebPage = string.Empty;
														string strCompany = string.Empty;
														string strNickName = string.Empty;
														string strJobTitle = string.Empty;
														string strPager = string.Empty;
														string strNotes = string.Empty;
														string strCategories = string.Empty;
														string strBirthday = string.Empty;
														string strCharSet = string.Empty;

														// The contact file is read node by node with
														// XmlTextReader. XmlResolver is null so that no
														// external resources are resolved.
														objXmlReader = new XmlTextReader(strEmlFile);
														objXmlReader.XmlResolver = null;
														string strCurrentTag = string.Empty;
														bool blStopReading = false;
														// The shared counter restarts at zero, so the
														// contacts in this file are numbered from 1 and,
														// outside type 0, the demo count covers this file
														// only.
														iItemsCounter = 0;

														string strXmlLine = StringTable.Get(13834);
														try
														{
															// CreateLogFile receives a start line here and later
															// every text value and address read; each logging
															// failure is ignored.
															CreateLogFile(strXmlLine);
														}
														catch
														{
														}

														while (objXmlReader.Read())
														{
															try
															{
																try
																{
																	// Reading stops at a node found at line position 2
																	// whose name is not the string-table element name. A
																	// failure of this test is ignored.
																	if (objXmlReader.Name != StringTable.Get(11263) && objXmlReader.LinePosition == 2)
																		break;
																}
																catch
																{
																}

																if (this.bSkipCurrentItem)
																	break;
																if (this.isProcessCancelled || blStopReading)
																	break;

																switch (objXmlReader.NodeType)
																{
																case XmlNodeType.Element:
																	// A new contact element clears every field, so
																	// values cannot carry over from the previous
																	// contact.
																	if (objXmlReader.Name == StringTable.Get(13881))
																	{
																		strOtherPhone = string.Empty;
																		strBusinessPhone = string.Empty;
																		strHomePhone = string.Empty;
																		strMobilePhone = string.Empty;
																		strEmail = string.Empty;
																		strFirstName = string.Empty;
																		strMiddleName = string.Empty;
																		strLastName = string.Empty;
																		strSuffix = string.Empty;
																		strTitle = string.Empty;
																		strDepartment = string.Empty;
																		strHomePostalCode = string.Empty;
																		strHomeStreet = string.Empty;
																		strHomeState = string.Empty;
																		strHomeCity = string.Empty;
																		strHomeAddress2 = string.Empty;
																		strBusinessPostalCode = string.Empty;
																		strBusinessStreet = string.Empty;
																		strBusinessState = string.Empty;
																		strBusinessCity = string.Empty;
																		strBusinessAddress2 = string.Empty;
																		strWebPage = string.Empty;
																		strCompany = string.Empty;
																		strBusinessFax = string.Empty;
																		strHomeFax = string.Empty;
																		strNickName = string.Empty;
																		strJobTitle = string.Empty;
																		strPager = string.Empty;
																		strNotes = string.Empty;
																		strCategories = string.Empty;
																		strBirthday = string.Empty;
																	}

																	// When the previous start tag was the address-list
																	// tag, the following siblings are read as raw XML
																	// with ReadOuterXml, which also moves the reader
																	// past them. An empty result or an exception ends
																	// this inner loop.
																	if (strCurrentTag == StringTable.Get(13896))
																	{
																		strCurrentTag = string.Empty;
																		while (true)
																		{
																			if (this.bSkipCurrentItem)
																				break;
																			try
																			{
																				string strOuterXml = objXmlReader.ReadOuterXml();
																				if (strOuterXml.Length == 0)
																					break;

																				// Only fragments that begin with the string-table
																				// prefix are scanned for addresses.
																				if (strOuterXml.IndexOf(StringTable.Get(13967), 0) == 0)
																				{
																					try
																					{
																						string strRemaining = strOuterXml;
																						while (true)
																						{
																							if (this.bSkipCurrentItem)
																								break;

																							// Each pass takes one address chunk between a start
																							// marker and an end marker. The end marker is
																							// searched from just after the start, and a missing
																							// marker of either kind ends the scan.
																							int iAddressStart = strRemaining.IndexOf(StringTable.Get(11387), 0);
																							int iAddressEnd = strRemaining.IndexOf(StringTable.Get(14008), iAddressStart + 1);
																							if (iAddressStart == -1 || iAddressEnd == -1)
																								break;

																							string strName = "";
																							string strAddress = strRemaining.Substring(iAddressStart, iAddressEnd - iAddressStart);
																							// If the chunk holds the display-name marker, the
																							// text from there to the chunk's end becomes the
																							// name. The name is stripped of the marker, a
																							// leading quote, one trailing space and a trailing
																							// quote, and it is cut off the address.
																							int iDisplayNamePos = strAddress.IndexOf(StringTable.Get(11499), 0);
																							if (iDisplayNamePos != -1)
																							{
																								strName = strAddress.Substring(iDisplayNamePos, strAddress.Length - iDisplayNamePos);
																								strName = strName.Replace(StringTable.Get(11552), "");
																								// An empty name or address makes the index [0]
																								// throw, which ends the scan of this fragment
																								// through the enclosing catch.
																								if (strName[0] == '"')
																									strName = strName.Remove(0, 1);
																								if (strName[strName.Length - 1] == ' ')
																									strName = strName.Remove(strName.Length - 1, 1);
																								if (strName[strName.Length - 1] == '"')
																									strName = strName.Remove(strName.Length - 1, 1);
																								strAddress = strAddress.Remove(iDisplayNamePos, strAddress.Length - iDisplayNamePos);
																							}
																							strAddress = strAddress.Replace(StringTable.Get(11607), "");
																							if (strAddress[0] == '"')
																								strAddress = strAddress.Remove(0, 1);
																							if (strAddress[strAddress.Length - 1] == ' ')
																								strAddress = strAddress.Remove(strAddress.Length - 1, 1);
																							if (strAddress[strAddress.Length - 1] == '"')
																								strAddress = strAddress.Remove(strAddress.Length - 1, 1);

																							string strFullAddress = string.Empty;
																							if (strName.Length > 0)
																							{
																								// With a name, the result is the name, a separator,
																								// the opening text, the address and the closing
																								// text; without a name, just the address. strEmail
																								// is replaced for each address, so the last address
																								// in the list is the one kept.
																								strFullAddress = strFullAddress + strName + StringTable.Get(11213)
																									+ StringTable.Get(11673) + strAddress + StringTable.Get(11676);
																							}
																							else
																							{
																								strFullAddress += strAddress;
																							}
																							strEmail = strFullAddress;

																							try
																							{
																								strXmlLine = StringTable.Get(13834) + StringTable.Get(11679) + strEmail + StringTable.Get(11682);
																								CreateLogFile(strXmlLine);
																							}
																							catch
																							{
																							}

																							// The consumed text is removed up to the end marker
																							// plus 5 more characters before the next pass.
																							strRemaining = strRemaining.Remove(0, iAddressEnd + 5);
																						}
																					}
																					catch
																					{
																					}
																				}
																			}
																			catch
																			{
																				break;
																			}
																		}
																	}

																	// The current tag is stored wrapped in two
																	// string-table pieces, so text nodes can be matched
																	// against tag strings of the same form. End tags use
																	// a different opening piece.
																	strCurrentTag = StringTable.Get(11673) + objXmlReader.Name + StringTable.Get(11676);
																	break;
																case XmlNodeType.Text:
																	try
																	{
																		strXmlLine = StringTable.Get(13834) + StringTable.Get(11679) + objXmlReader.Value + StringTable.Get(11682);
																		CreateLogFile(strXmlLine);
																	}
																	catch
																	{
																	}

																	// The text of a known tag fills one field. A tag
																	// seen twice keeps its last text, and unknown tags
																	// are ignored.
																	if (strCurrentTag == StringTable.Get(14053))
																		strFirstName = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14104))
																		strMiddleName = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14157))
																		strLastName = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14206))
																		strNotes = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14259))
																		strBusinessStreet = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14316))
																		strBusinessPostalCode = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14379))
																		strBusinessCity = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14438))
																		strBusinessAddress2 = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14513))
																		strBusinessState = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14568))
																		strDepartment = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14637))
																		strWebPage = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14702))
																		strHomePhone = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14757))
																		strBusinessPhone = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14877))
																		strCompany = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14940))
																		strHomeStreet = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(14989))
																		strHomePostalCode = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15044))
																		strHomeCity = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15095))
																		strHomeAddress2 = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15162))
																		strHomeState = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15256))
																		strNickName = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15311))
																		strMobilePhone = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15362))
																		strBusinessFax = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15415))
																		strHomeFax = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15464))
																		strPager = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15515))
																		strTitle = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15558))
																		strCategories = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15613))
																		strSuffix = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15672))
																		strOtherPhone = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15721))
																		strBirthday = objXmlReader.Value;
																	else if (strCurrentTag == StringTable.Get(15770))
																		strJobTitle = objXmlReader.Value;
																	break;
																case XmlNodeType.EndElement:
																	try
																	{
																		// At the end of a contact element, a vCard body is
																		// assembled in sQuery from the collected fields,
																		// written to the temporary file, and then exported
																		// as the options ask.
																		if (objXmlReader.Name == StringTable.Get(13881))
																		{
																			#region build vcard
																			string sQuery = StringTable.Get(15829);
																			sQuery += StringTable.Get(15852);
																			sQuery += StringTable.Get(15857);
																			sQuery += StringTable.Get(15852);

																			// The structured name line is added only when some
																			// name part exists. The formatted name line is
																			// always added, with empty parts left between the
																			// separators.
																			if (strLastName.Length > 0 || strFirstName.Length > 0 || strMiddleName.Length > 0
																				|| strTitle.Length > 0 || strSuffix.Length > 0)
																			{
																				sQuery += StringTable.Get(15880) + strLastName + StringTable.Get(15885) + strFirstName
																					+ StringTable.Get(15885) + strMiddleName + StringTable.Get(15885) + strTitle
																					+ StringTable.Get(15885) + strSuffix + StringTable.Get(15852);
																			}

																			sQuery += StringTable.Get(15888) + strTitle + StringTable.Get(11213) + strFirstName
																				+ StringTable.Get(11213) + strMiddleName + StringTable.Get(11213) + strLastName
																				+ StringTable.Get(11213) + strSuffix + StringTable.Get(15852);

																			// The company is written, with the department after
																			// a separator, only when a company exists; a
																			// department on its own is dropped.
																			if (strCompany.Length > 0)
																			{
																				sQuery += StringTable.Get(15895) + strCompany;
																				if (strDepartment.Length > 0)
																				{
																					sQuery += StringTable.Get(15885) + strDepartment;
																				}
																				sQuery += StringTable.Get(15852);
																			}
																			if (strJobTitle.Length > 0)
																				sQuery += StringTable.Get(15904) + strJobTitle + StringTable.Get(15852);
																			if (strBusinessPhone.Length > 0)
																				sQuery += StringTable.Get(15917) + strBusinessPhone + StringTable.Get(15852);
																			if (strHomePhone.Length > 0)
																				sQuery += StringTable.Get(15948) + strHomePhone + StringTable.Get(15852);
																			if (strMobilePhone.Length > 0)
																				sQuery += StringTable.Get(15975) + strMobilePhone + StringTable.Get(15852);
																			if (strPager.Length > 0)
																				sQuery += StringTable.Get(16006) + strPager + StringTable.Get(15852);
																			if (strBusinessFax.Length > 0)
																				sQuery += StringTable.Get(16037) + strBusinessFax + StringTable.Get(15852);
																			if (strHomeFax.Length > 0)
																				sQuery += StringTable.Get(16058) + strHomeFax + StringTable.Get(15852);

																			// The business address is written when a street,
																			// second line, state or postal code is present; a
																			// city alone does not trigger it. Line terminators
																			// inside the parts are first replaced by the
																			// string-table separator.
																			if (strBusinessStreet.Length > 0 || strBusinessAddress2.Length > 0 || strBusinessState.Length > 0
																				|| strBusinessPostalCode.Length > 0)
																			{
																				try
																				{
																					strBusinessAddress2 = strBusinessAddress2.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strBusinessStreet = strBusinessStreet.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strBusinessState = strBusinessState.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strBusinessCity = strBusinessCity.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strBusinessPostalCode = strBusinessPostalCode.Replace(StringTable.Get(15852), StringTable.Get(11213));
																				}
																				catch
																				{
																				}
																				sQuery += StringTable.Get(16075) + StringTable.Get(15885)
																					+ StringTable.Get(15885) + strBusinessStreet + StringTable.Get(15885) + strBusinessCity
																					+ StringTable.Get(15885) + strBusinessState + StringTable.Get(15885) + strBusinessPostalCode
																					+ StringTable.Get(15885) + strBusinessAddress2 + StringTable.Get(15852);
																			}

																			// The home address block is triggered by a street,
																			// city, state or postal code; a second address line
																			// alone does not trigger it.
																			if (strHomeStreet.Length > 0 || strHomeCity.Length > 0 || strHomeState.Length > 0
																				|| strHomePostalCode.Length > 0)
																			{
																				try
																				{
																					strHomeAddress2 = strHomeAddress2.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strHomeStreet = strHomeStreet.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strHomeState = strHomeState.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strHomeCity = strHomeCity.Replace(StringTable.Get(15852), StringTable.Get(11213));
																					strHomePostalCode = strHomePostalCode.Replace(StringTable.Get(15852), StringTable.Get(11213));
																				}
																				catch
																				{
																				}
																				sQuery += StringTable.Get(16106) + StringTable.Get(15885)
																					+ StringTable.Get(15885) + strHomeStreet + StringTable.Get(15885) + strHomeCity
																					+ StringTable.Get(15885) + strHomeState + StringTable.Get(15885) + strHomePostalCode
																					+ StringTable.Get(15885) + strHomeAddress2 + StringTable.Get(15852);
																			}

																			if (strWebPage.Length > 0)
																				sQuery += StringTable.Get(16127) + strWebPage + StringTable.Get(15852);
																			if (strNickName.Length > 0)
																				sQuery += StringTable.Get(16146) + strNickName + StringTable.Get(15852);
																			if (strBirthday.Length > 0)
																				sQuery += StringTable.Get(16196) + strBirthday + StringTable.Get(15852);
																			if (strEmail.Length > 0)
																				sQuery += StringTable.Get(16215) + strEmail + StringTable.Get(15852);
																			if (strNotes.Length > 0)
																			{
																				// In the notes, the line terminator used throughout
																				// and one other string-table text are both replaced
																				// by a backslash plus a string-table text before the
																				// notes line is added.
																				string strLineBreak = "\\" + StringTable.Get(16307);
																				strNotes = strNotes.Replace(StringTable.Get(15852), strLineBreak);
																				strNotes = strNotes.Replace(StringTable.Get(16310), strLineBreak);
																				sQuery += StringTable.Get(16313) + strNotes + StringTable.Get(15852);
																			}
																			if (strCategories.Length > 0)
																				sQuery += StringTable.Get(16460) + strCategories + StringTable.Get(15852);
																			if (strOtherPhone.Length > 0)
																				sQuery += StringTable.Get(16489) + strOtherPhone + StringTable.Get(15852);

																			sQuery += StringTable.Get(16500) + StringTable.Get(15852);
																			sQuery += StringTable.Get(16509) + StringTable.Get(15852);
																			#endregion

																			#region write data to file
																			// Writes a header, the name line, the email line and
																			// fixed lines, followed by sQuery. Calls such as
																			// Write(text, 43) bind to the Write(format, arg)
																			// overload, so the number is a format argument. The
																			// text is written unchanged when it holds no format
																			// items; malformed braces make the call throw, and
																			// the catch closes the file.
																			StreamWriter objFile = null;
																			try
																			{
																				objFile = new StreamWriter(strVcfFile);
																				objFile.Write(StringTable.Get(16528), 43);
																				objFile.Write(StringTable.Get(15852), 2);
																				if (strCharSet.Length > 0)
																				{
																					objFile.Write(StringTable.Get(16615), 6);
																					objFile.Write(strCharSet);
																					objFile.Write(StringTable.Get(15852), 2);
																				}
																				objFile.Write(StringTable.Get(16628), 9);
																				// The name line holds the last name and first name
																				// joined by a string-table separator. With neither,
																				// the email text before '@' is used, so '@' at index
																				// 4 gives the first 4 characters; an email without
																				// '@' is written whole.
																				if (strLastName.Length > 0 || strFirstName.Length > 0)
																				{
																					if (strLastName.Length > 0)
																					{
																						objFile.Write(strLastName);
																						objFile.Write(StringTable.Get(16647), 2);
																					}
																					if (strFirstName.Length > 0)
																					{
																						objFile.Write(strFirstName);
																					}
																				}
																				else if (strEmail.Length > 0)
																				{
																					int iAtPos = strEmail.IndexOf('@', 0);
																					if (iAtPos != -1)
																					{
																						string strUser = strEmail.Substring(0, iAtPos);
																						objFile.Write(strUser);
																					}
																					else
																					{
																						objFile.Write(strEmail);
																					}
																				}
																				objFile.Write(StringTable.Get(15852), 2);
																				if (strEmail.Length > 0)
																				{
																					objFile.Write(StringTable.Get(16652), 4);
																					objFile.Write(strEmail);
																					objFile.Write(StringTable.Get(15852), 2);
																				}
																				str = StringTable.Get(16661);
																				objFile.Write(str, str.Length);
																				objFile.Write(StringTable.Get(15852), 2);
																				str = StringTable.Get(16696);
																				objFile.Write(str, str.Length);
																				char qType = '"';
																				objFile.Write(qType.ToString(), 1);
																				objFile.Write(StringTable.Get(16769), 5);
																				objFile.Write(qType.ToString(), 1);
																				objFile.Write(StringTable.Get(15852), 2);
																				objFile.Write(StringTable.Get(15852), 2);
																				objFile.Write(sQuery);
																				objFile.Write(StringTable.Get(15852), 2);
																				objFile.Close();
																			}
																			catch
																			{
																				objFile.Close();
																			}
																			#endregion

																			// The demo limit is checked again for each contact:
																			// in type 0 against the PST folder's item count,
																			// otherwise against the contacts numbered so far in
																			// this file.
																			bHasLimitReached = true;

																			if (iSavingType == 0)
																				iSavedCount = folderInfo_Write.ContentCount;
																			else
																				iSavedCount = iItemsCounter;

																			if (bIsDemoVersion && iSavedCount >= 25)
																			{
																				bHasLimitReached = false;
																			}

																			// With the CSV option checked, the contact is parsed
																			// back from the vCard into a MapiContact and turned
																			// into an HTML summary message, and in type 2 it is
																			// saved as a contact file. Otherwise the
																			// contacts-only branch exports vCard or CSV files.
																			if (cbxIncludeCSV.Checked && bHasLimitReached)
																			{
																				iItemsCounter++;
																				UpdateProcessedCount(iSavedCount + 1);

																				// The temporary file holds one contact. The loop
																				// cuts the block from the begin marker up to the end
																				// marker, leaves the end marker at the start of the
																				// remainder, and appends the end marker again before
																				// writing the block to a second temporary file.
																				string strVCardData = Encoding.UTF8.GetString(File.ReadAllBytes(strVcfFile));
																				while (true)
																				{
																					if (this.bSkipCurrentItem)
																						break;

																					int iVCardBegin = strVCardData.IndexOf(StringTable.Get(15829), 0);
																					if (iVCardBegin == -1)
																						break;
																					int iVCardEnd = strVCardData.IndexOf(StringTable.Get(16509), iVCardBegin);
																					if (iVCardEnd == -1)
																						break;

																					string strVCard = strVCardData.Substring(iVCardBegin, iVCardEnd - iVCardBegin);
																					strVCardData = strVCardData.Remove(0, iVCardEnd);

																					string strTempVcf = TMP_PATH + StringTable.Get(16780) + StringTable.Get(13825);
																					if (File.Exists(strTempVcf))
																						File.Delete(strTempVcf);
																					strVCard += StringTable.Get(16509);
																					File.WriteAllBytes(strTempVcf, Encoding.UTF8.GetBytes(strVCard));

																					if (File.Exists(strTempVcf))
																					{
																						ContactsClass contactObj = new ContactsClass();

																						// MapiContact.FromVCard parses the single-contact
																						// file as UTF-8.
																						MapiContact vobjContact = MapiContact.FromVCard(strTempVcf, System.Text.Encoding.UTF8);

																						String displayName = vobjContact.NameInfo.DisplayName;
																						string companyName = vobjContact.ProfessionalInfo.CompanyName;

																						#region Email
																						// Up to three addresses are joined with string-table
																						// separators, and the second separator is used only
																						// when all three exist. With only the first and
																						// third, the result is the first, a separator and
																						// the third.
																						String emails = String.Empty;

																						String email1 = String.Empty;
																						String email2 = String.Empty;
																						String email3 = String.Empty;
																						try
																						{
																							// Each address read is guarded because a missing
																							// address object throws. A failed or null read
																							// leaves that address empty.
																							email1 = vobjContact.ElectronicAddresses.Email1.EmailAddress;
																						}
																						catch { }

																						try
																						{
																							email2 = vobjContact.ElectronicAddresses.Email2.EmailAddress;
																						}
																						catch { }

																						try
																						{
																							email3 = vobjContact.ElectronicAddresses.Email3.EmailAddress;
																						}
																						catch { }

																						if (email1 == null)
																						{
																							email1 = String.Empty;
																						}
																						if (email2 == null)
																						{
																							email2 = String.Empty;
																						}
																						if (email3 == null)
																						{
																							email3 = String.Empty;
																						}

																						if (email1 != String.Empty && email2 != String.Empty && email3 != String.Empty)
																						{
																							String[] email = { vobjContact.ElectronicAddresses.Email1.EmailAddress, StringTable.Get(16795), vobjContact.ElectronicAddresses.Email2.EmailAddress, StringTable.Get(16804), vobjContact.ElectronicAddresses.Email3.EmailAddress };
																							emails = String.Concat(email);
																						}
																						else if (email1 != String.Empty && email2 != String.Empty && email3 == String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email1.EmailAddress + StringTable.Get(16795) + vobjContact.ElectronicAddresses.Email2.EmailAddress;
																						}
																						else if (email1 != String.Empty && email2 == String.Empty && email3 != String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email1.EmailAddress + StringTable.Get(16795) + vobjContact.ElectronicAddresses.Email3.EmailAddress;
																						}
																						else if (email1 == String.Empty && email2 != String.Empty && email3 != String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email2.EmailAddress + StringTable.Get(16795) + vobjContact.ElectronicAddresses.Email3.EmailAddress;
																						}
																						else if (email1 != String.Empty && email2 == String.Empty && email3 == String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email1.EmailAddress;
																						}
																						else if (email1 == String.Empty && email2 != String.Empty && email3 == String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email2.EmailAddress;
																						}
																						else if (email1 == String.Empty && email2 == String.Empty && email3 != String.Empty)
																						{
																							emails = vobjContact.ElectronicAddresses.Email3.EmailAddress;
																						}
																						else if (email1 == String.Empty && email2 == String.Empty && email3 == String.Empty)
																						{
																							emails = String.Empty;
																						}
																						#endregion

																						//Job Title
																						string title = String.Empty;

																						#region others

																						String businesshomepage = String.Empty;
																						String businessAddress = String.Empty;
																						String businessphonenumber = String.Empty;
																						String business2Phonenumber = String.Empty;

																						try
																						{
																							title = vobjContact.ProfessionalInfo.Title;
																						}
																						catch
																						{
																						}

																						try
																						{
																							businesshomepage = vobjContact.PersonalInfo.BusinessHomePage;
																						}
																						catch
																						{
																						}

																						//Business Address
																						try
																						{
																							businessAddress = vobjContact.PhysicalAddresses.WorkAddress.Address;
																						}
																						catch
																						{
																						}

																						try
																						{
																							businessphonenumber = vobjContact.Telephones.BusinessTelephoneNumber;

																						}
																						catch { }

																						try
																						{
																							business2Phonenumber = vobjContact.Telephones.Business2TelephoneNumber;
																						}
																						catch { }


																						//Business Phone
																						String businessPhoneNo = String.Empty;
																						if (businessphonenumber == null)
																						{
																							businessphonenumber = String.Empty;
																						}
																						if (business2Phonenumber == null)
																						{
																							business2Phonenumber = String.Empty;
																						}
																						// Business numbers are joined with a separator when
																						// both exist; otherwise whichever one exists is
																						// used. The home numbers below follow the same rule.
																						if (businessphonenumber != String.Empty && business2Phonenumber != String.Empty)
																						{
																							businessPhoneNo = vobjContact.Telephones.BusinessTelephoneNumber + StringTable.Get(16813) + vobjContact.Telephones.Business2TelephoneNumber;
																						}
																						else if (businessphonenumber == String.Empty && business2Phonenumber != String.Empty)
																						{
																							businessPhoneNo = vobjContact.Telephones.Business2TelephoneNumber;
																						}
																						else if (businessphonenumber != String.Empty && business2Phonenumber == String.Empty)
																						{
																							businessPhoneNo = vobjContact.Telephones.BusinessTelephoneNumber;
																						}

																						String homePhone = String.Empty;
																						String home2Phone = String.Empty;

																						//HomePhone
																						try
																						{
																							homePhone = vobjContact.Telephones.HomeTelephoneNumber;
																						}
																						catch { }

																						try
																						{
																							home2Phone = vobjContact.Telephones.Home2TelephoneNumber;
																						}
																						catch { }

																						if (homePhone == null)
																						{
																							homePhone = String.Empty;
																						}
																						if (home2Phone == null)
																						{
																							home2Phone = String.Empty;
																						}

																						String homePhoneNo = String.Empty;
																						if (homePhone != String.Empty && home2Phone != String.Empty)
																						{
																							homePhoneNo = vobjContact.Telephones.HomeTelephoneNumber + StringTable.Get(16813) + vobjContact.Telephones.Home2TelephoneNumber;
																						}
																						else if (homePhone != String.Empty && home2Phone == String.Empty)
																						{
																							homePhoneNo = vobjContact.Telephones.HomeTelephoneNumber;
																						}
																						else if (homePhone == String.Empty && home2Phone != String.Empty)
																						{
																							homePhoneNo = vobjContact.Telephones.Home2TelephoneNumber;
																						}


																						String businessFax = String.Empty;
																						String mobiePhone = String.Empty;

																						String homeAddress = String.Empty;

																						try
																						{
																							businessFax = vobjContact.ElectronicAddresses.BusinessFax.FaxNumber;
																						}
																						catch
																						{
																						}

																						try
																						{
																							mobiePhone = vobjContact.Telephones.MobileTelephoneNumber;
																						}
																						catch
																						{
																						}

																						//Home address
																						try
																						{
																							homeAddress = vobjContact.PhysicalAddresses.HomeAddress.Address;
																						}
																						catch
																						{
																						}
																						#endregion

																						//Assign Empty string in case of null
																						#region eliminate null string

																						if (displayName == null || displayName.Trim() == String.Empty)
																						{
																							displayName = "";
																						}
																						if (companyName == null || companyName.Trim() == String.Empty)
																						{
																							companyName = "";
																						}
																						if (emails == null || emails.Trim() == String.Empty)
																						{
																							emails = "";
																						}
																						if (title == null || title.Trim() == String.Empty)
																						{
																							title = "";
																						}
																						if (emails == null || emails.Trim() == String.Empty)
																						{
																							emails = "";
																						}
																						if (businesshomepage == null || businesshomepage.Trim() == String.Empty)
																						{
																							businesshomepage = "";
																						}
																						if (businessAddress == null || businessAddress.Trim() == String.Empty)
																						{
																							businessAddress = "";
																						}
																						if (businessAddress == null || businessAddress.Trim() == String.Empty)
																						{
																							businessAddress = "";
																						}
																						if (businessPhoneNo == null || businessPhoneNo.Trim() == String.Empty)
																						{
																							businessPhoneNo = "";
																						}
																						if (businesshomepage == null || businesshomepage.Trim() == String.Empty)
																						{
																							businesshomepage = "";
																						}
																						if (homePhoneNo == null || homePhoneNo.Trim() == String.Empty)
																						{
																							homePhoneNo = "";
																						}
																						if (businessFax == null || businessFax.Trim() == String.Empty)
																						{
																							businessFax = "";
																						}
																						if (mobiePhone == null || mobiePhone.Trim() == String.Empty)
																						{
																							mobiePhone = "";
																						}
																						if (homeAddress == null || homeAddress.Trim() == String.Empty)
																						{
																							homeAddress = "";
																						}
																						#endregion

																						contactObj.SNo = iItemsCounter.ToString();
																						contactObj.FullName = displayName.Trim();
																						contactObj.Company = companyName.Trim();
																						contactObj.Email = emails;
																						contactObj.JobTitle = title;
																						contactObj.WebPageAddress = businesshomepage;
																						contactObj.BusinessAddress = businessAddress;
																						contactObj.BusinessPhoneNo = businessPhoneNo;
																						contactObj.HomePhoneNo = homePhoneNo;
																						contactObj.BusinessFaxNo = businessFax;
																						contactObj.BusinessFaxNo = businessFax;
																						contactObj.MobilePhoneNo = mobiePhone;
																						contactObj.HomeAddress = homeAddress;

																						String strContactPathForWriting = TMP_PATH;
																						// The contact is saved as an MSG file at a fixed
																						// temporary path, then reloaded both as a
																						// MailMessage and as a MapiMessage.
																						strContactPathForWriting = strContactPathForWriting + StringTable.Get(16820) + StringTable.Get(16835);

																						if ((File.Exists(strContactPathForWriting)) == true)
																							File.Delete(strContactPathForWriting);

																						vobjContact.Save(strContactPathForWriting, ContactSaveFormat.Msg);

																						MailMessage objMsg = MailMessage.Load(strContactPathForWriting);

																						MapiMessage objMSGConverMapi = MapiMessage.FromFile(strContactPathForWriting);

																						// HTML for the message body: an opening fragment, an
																						// optional attachment row and one row per contact
																						// field.
																						System.Text.StringBuilder sb = new System.Text.StringBuilder();
																						sb.Append(StringTable.Get(16844));
																						sb.Append(StringTable.Get(17228));

																						#region contact Attachments
																						try
																						{
																							// Only the first attachment is saved, under its long
																							// file name in TMP_PATH, replacing any file of that
																							// name. Its row then includes the saved path.
																							if (objMSGConverMapi.Attachments.Count > 0)
																							{
																								string strContactAttachedFilePath = String.Empty;
																								MapiAttachment objAttachment = objMSGConverMapi.Attachments[0];
																								if (!this.bSkipCurrentItem)
																								{
																									strContactAttachedFilePath = TMP_PATH;
																									strContactAttachedFilePath += objAttachment.LongFileName;
																									if (File.Exists(strContactAttachedFilePath) == true)
																									{
																										File.Delete(strContactAttachedFilePath);
																									}
																									objAttachment.Save(strContactAttachedFilePath);
																								}

																								if (File.Exists(strContactAttachedFilePath))
																								{
																									sb.Append(StringTable.Get(17327));
																									sb.Append(StringTable.Get(17336));
																									sb.Append(StringTable.Get(17371) + strContactAttachedFilePath + StringTable.Get(17392));
																									sb.Append(StringTable.Get(17447));
																									sb.Append(StringTable.Get(17494));
																								}
																							}
																						}
																						catch
																						{
																						}
																						#endregion

																						// Label and value pairs for the table. Values are
																						// HTML-encoded, while labels are inserted as they
																						// are.
																						string[,] arrContactRows =
																						{
																							{ StringTable.Get(17538), contactObj.FullName },
																							{ StringTable.Get(17574), contactObj.Email },
																							{ StringTable.Get(17591), contactObj.Company },
																							{ StringTable.Get(17612), contactObj.JobTitle },
																							{ StringTable.Get(17637), contactObj.WebPageAddress },
																							{ StringTable.Get(17676), contactObj.BusinessAddress },
																							{ StringTable.Get(17715), contactObj.BusinessPhoneNo },
																							{ StringTable.Get(17756), contactObj.HomePhoneNo },
																							{ StringTable.Get(17789), contactObj.BusinessFaxNo },
																							{ StringTable.Get(17826), contactObj.MobilePhoneNo },
																							{ StringTable.Get(17863), contactObj.HomeAddress }
																						};

																						for (int iRow = 0; iRow < arrContactRows.GetLength(0); iRow++)
																						{
																							sb.Append(StringTable.Get(17327));
																							sb.Append(StringTable.Get(17505));
																							sb.Append(arrContactRows[iRow, 0] + System.Net.WebUtility.HtmlEncode(arrContactRows[iRow, 1]));
																							sb.Append(StringTable.Get(17563));
																							sb.Append(StringTable.Get(17494));
																						}
																						sb.Append(StringTable.Get(17894));

																						try
																						{
																							// The built HTML, the joined addresses and today's
																							// date are set on the reloaded message, and each
																							// assignment is guarded.
																							objMsg.HtmlBody = sb.ToString();
																						}
																						catch
																						{
																						}

																						try
																						{
																							objMsg.To = contactObj.Email;
																						}
																						catch
																						{
																						}

																						try
																						{
																							objMsg.Date = DateTime.Today;
																						}
																						catch
																						{
																						}

																						// For type 2, the MSG is converted back to a
																						// MapiContact and passed to SaveContact with a fixed
																						// file name inside a string-table subfolder of the
																						// destination.
																						if (iSavingType == 2)
																						{
																							try
																							{
																								String creatPSTInboxFolder = this.txtDirLocation.Text + '\\' + StringTable.Get(17911);
																								if (Directory.Exists(creatPSTInboxFolder) == false)
																								{
																									Directory.CreateDirectory(creatPSTInboxFolder);
																								}

																								MapiContact objMapiContact = (MapiContact)objMSGConverMapi.ToMapiMessageItem();

																								String tempFilePath = creatPSTInboxFolder + StringTable.Get(1451) + StringTable.Get(17948);

																								SaveContact(objMapiContact, tempFilePath);
																							}
																							catch
																							{
																							}
																						}
																					}
																				}
																			}
																			else if (chkContactsOnly.Checked && bHasLimitReached)
																			{
																				iItemsCounter++;
																				UpdateProcessedCount(iSavedCount + 1);

																				string strVCardData = Encoding.UTF8.GetString(File.ReadAllBytes(strVcfFile));
																				while (true)
																				{
																					if (this.bSkipCurrentItem)
																						break;

																					int iVCardBegin = strVCardData.IndexOf(StringTable.Get(15829), 0);
																					if (iVCardBegin == -1)
																						break;
																					int iVCardEnd = strVCardData.IndexOf(StringTable.Get(16509), iVCardBegin);
																					if (iVCardEnd == -1)
																						break;

																					string strVCard = strVCardData.Substring(iVCardBegin, iVCardEnd - iVCardBegin);
																					strVCardData = strVCardData.Remove(0, iVCardEnd);

																					string strTempVcf = TMP_PATH + StringTable.Get(16780) + StringTable.Get(13825);
																					if (File.Exists(strTempVcf))
																						File.Delete(strTempVcf);

																					strVCard += StringTable.Get(16509);
																					File.WriteAllBytes(strTempVcf, Encoding.UTF8.GetBytes(strVCard));

																					if (File.Exists(strTempVcf))
																					{
																						MapiContact vobjContact = MapiContact.FromVCard(strTempVcf, System.Text.Encoding.UTF8);

																						if (iContactExportFormat == 0)
																						{
																							string strContactFile = string.Empty;
																							// With the single-file option, all contacts are
																							// appended to one file, separated by a line
																							// terminator once the file exists. Otherwise each
																							// contact gets its own file numbered with the
																							// counter, for example 3 for the third.
																							if (chkSingleContactFile.Checked)
																							{
																								strContactFile = folderPath + StringTable.Get(1451) + StringTable.Get(17979) + StringTable.Get(13825);
																							}
																							else
																							{
																								strContactFile = folderPath + StringTable.Get(1451) + StringTable.Get(18002)
																									+ iItemsCounter.ToString() + StringTable.Get(13825);
																							}

																							try
																							{
																								string strContactText = Encoding.UTF8.GetString(File.ReadAllBytes(strTempVcf));
																								if (chkSingleContactFile.Checked)
																								{
																									if (File.Exists(strContactFile))
																										File.AppendAllText(strContactFile, StringTable.Get(15852));
																									File.AppendAllText(strContactFile, strContactText);
																								}
																								else
																								{
																									File.WriteAllText(strContactFile, strContactText);
																								}
																							}
																							catch
																							{
																							}
																						}
																						else if (iContactExportFormat == 1 || iContactExportFormat == 2
																							|| iContactExportFormat == 3 || iContactExportFormat == 4)
																						{
																							// All CSV formats share one file. The header chosen
																							// by format is written only when the file does not
																							// yet exist, and each row is appended after a line
																							// terminator, so the header stays on the first line.
																							string strCsvFile = folderPath + StringTable.Get(1451) + StringTable.Get(17979) + StringTable.Get(18019);

																							if (!File.Exists(strCsvFile))
																							{
																								string strHeader = string.Empty;
																								if (iContactExportFormat == 1)
																									strHeader = StringTable.Get(18028);
																								else if (iContactExportFormat == 2)
																									strHeader = StringTable.Get(20808);
																								else if (iContactExportFormat == 3)
																									strHeader = StringTable.Get(21672);
																								else if (iContactExportFormat == 4)
																									strHeader = StringTable.Get(22514);
																								File.WriteAllText(strCsvFile, strHeader);
																							}

																							string strCsvRow = GetContactCsvRow(vobjContact, iContactExportFormat);
																							File.AppendAllText(strCsvFile, StringTable.Get(15852));
																							File.AppendAllText(strCsvFile, strCsvRow);
																						}
																					}
																					break;
																				}
																			}
																			else if (!bHasLimitReached)
																			{
																				blStopReading = true;
																				break;
																			}
																		}
																	}
																	catch
																	{
																		// Any error while finishing a contact ends the parse
																		// of the whole file.
																		break;
																	}

																	// End tags are stored with a different opening
																	// piece, so text between elements matches no field
																	// tag.
																	strCurrentTag = StringTable.Get(12668) + objXmlReader.Name + StringTable.Get(11676);
																	break;
																case XmlNodeType.Attribute:
																	break;
																}
															}
															catch
															{
																break;
															}
														}
														objXmlReader.Close();
													}
													catch
													{
														if (objXmlReader != null)
															objXmlReader.Close();
													}
												}
												#endregion
											}
											else if (blIsCalendarOPFFile)
											{
												#region calendar

												try
												{
													// Calendar entries follow the same pattern as
													// contacts: fields are collected per appointment
													// element, written as an ICS file, reloaded and
													// exported.
													string strIcsFile = TMP_PATH + StringTable.Get(23896) + StringTable.Get(23927);
													if (File.Exists(strIcsFile))
														File.Delete(strIcsFile);

													if (File.Exists(strEmlFile))
													{
														try
														{
															string strLocation = string.Empty;
															string strSummary = string.Empty;
															string strStartTime = string.Empty;
															string strEndTime = string.Empty;
															string strRecurrenceInterval = string.Empty;
															string strAllDay = string.Empty;
															string strAlarm = string.Empty;
															string strBusyStatus = string.Empty;
															string strRecurrenceEnd = string.Empty;
															string strRecurrenceDays = string.Empty;
															string strRecurrenceMonth = string.Empty;
															string strRecurrence = string.Empty;
															string strTimeZone = string.Empty;

															XmlTextReader objXmlReader = new XmlTextReader(strEmlFile);
															objXmlReader.XmlResolver = null;
															string strCurrentTag = string.Empty;
															bool blStopReading = false;

															try
															{
																string strXmlLine = StringTable.Get(23936);
																CreateLogFile(strXmlLine);
															}
															catch
															{
															}

															iItemsCounter = 0;

															while (objXmlReader.Read())
															{
																try
																{
																	try
																	{
																		// The same stop rule as for contacts applies, with a
																		// different element name.
																		if (objXmlReader.Name != StringTable.Get(11280) && objXmlReader.LinePosition == 2)
																			break;
																	}
																	catch
																	{
																	}

																	if (this.bSkipCurrentItem)
																		break;
																	if (this.isProcessCancelled || blStopReading)
																		break;

																	switch (objXmlReader.NodeType)
																	{
																	case XmlNodeType.Element:
																		// A new appointment element clears all collected
																		// fields.
																		if (objXmlReader.Name == StringTable.Get(23985))
																		{
																			strLocation = string.Empty;
																			strSummary = string.Empty;
																			strStartTime = string.Empty;
																			strEndTime = string.Empty;
																			strRecurrenceInterval = string.Empty;
																			strAllDay = string.Empty;
																			strAlarm = string.Empty;
																			strBusyStatus = string.Empty;
																			strRecurrenceEnd = string.Empty;
																			strRecurrenceDays = string.Empty;
																			strRecurrenceMonth = string.Empty;
																			strRecurrence = string.Empty;
																			strTimeZone = string.Empty;
																		}
																		strCurrentTag = StringTable.Get(11673) + objXmlReader.Name + StringTable.Get(11676);
																		break;
																	case XmlNodeType.Text:
																		// Two separate chains run on each text node, and
																		// each tag appears in only one of them.
																		if (strCurrentTag == StringTable.Get(24008))
																			strSummary = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24067))
																			strStartTime = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24130))
																			strEndTime = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24189))
																			strLocation = objXmlReader.Value;

																		if (strCurrentTag == StringTable.Get(24256))
																			strTimeZone = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24317))
																			strAlarm = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24386))
																			strAllDay = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24447))
																			strBusyStatus = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24520))
																			strRecurrence = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24573))
																			strRecurrenceEnd = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24638))
																			strRecurrenceInterval = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24699))
																			strRecurrenceDays = objXmlReader.Value;
																		else if (strCurrentTag == StringTable.Get(24764))
																			strRecurrenceMonth = objXmlReader.Value;
																		break;
																	case XmlNodeType.EndElement:
																		try
																		{
																			if (objXmlReader.Name == StringTable.Get(23985))
																			{
																				try
																				{
																					// A recurrence end equal to the string-table value
																					// is treated as having no end.
																					if (strRecurrenceEnd == StringTable.Get(24819))
																						strRecurrenceEnd = "";
																				}
																				catch
																				{
																				}

																				try
																				{
																					// The recurrence kind read from the file is mapped
																					// to one of four output values; any other value is
																					// kept unchanged.
																					if (strRecurrence == StringTable.Get(24826))
																						strRecurrence = StringTable.Get(24895);
																					else if (strRecurrence == StringTable.Get(24918))
																						strRecurrence = StringTable.Get(24989);
																					else if (strRecurrence == StringTable.Get(25014))
																						strRecurrence = StringTable.Get(25067);
																					else if (strRecurrence == StringTable.Get(25090))
																						strRecurrence = StringTable.Get(25141);
																				}
																				catch
																				{
																				}

																				try
																				{
																					if (strTimeZone.Length > 0)
																					{
																						// A non-empty time zone gets a string-table prefix,
																						// and the test below checks the start of the result.
																						strTimeZone = StringTable.Get(25162) + strTimeZone;
																					}
																				}
																				catch
																				{
																				}

																				try
																				{
																					if (strStartTime.Length > 0)
																					{
																						// Two string-table texts are removed from the start,
																						// end and recurrence-end times.
																						strStartTime = strStartTime.Replace(StringTable.Get(11210), "");
																						strStartTime = strStartTime.Replace(StringTable.Get(25173), "");
																					}
																					if (strEndTime.Length > 0)
																					{
																						strEndTime = strEndTime.Replace(StringTable.Get(11210), "");
																						strEndTime = strEndTime.Replace(StringTable.Get(25173), "");
																					}
																					strRecurrenceEnd = strRecurrenceEnd.Replace(StringTable.Get(11210), "").Replace(StringTable.Get(25173), "");
																				}
																				catch
																				{
																				}

																				string sQuery = StringTable.Get(25176);
																				sQuery += StringTable.Get(15852);
																				sQuery += StringTable.Get(15857);
																				sQuery += StringTable.Get(15852);

																				bool blHasTimeZone = false;
																				try
																				{
																					// The zone counts only if the string-table text is
																					// found at index 0 within the first four characters.
																					// A zone shorter than four characters makes IndexOf
																					// throw, which leaves the flag false. Without a
																					// zone, fixed string-table lines are added and the
																					// zone is cleared, so start and end are written
																					// without it.
																					if (strTimeZone.IndexOf(StringTable.Get(25207), 0, 4, StringComparison.CurrentCultureIgnoreCase) == 0)
																						blHasTimeZone = true;
																				}
																				catch
																				{
																				}

																				if (!blHasTimeZone)
																				{
																					strTimeZone = string.Empty;
																					sQuery += StringTable.Get(25216) + StringTable.Get(15852);
																					sQuery += StringTable.Get(25247) + StringTable.Get(15852);
																					sQuery += StringTable.Get(25290) + StringTable.Get(15852);
																					sQuery += StringTable.Get(25309) + StringTable.Get(15852);
																					sQuery += StringTable.Get(25356) + StringTable.Get(15852);
																				}
																				sQuery += StringTable.Get(25383) + StringTable.Get(15852);

																				// The start line carries the zone parameter when a
																				// zone is kept, and uses the plain form otherwise;
																				// the end line below follows the same rule.
																				if (strStartTime.Length > 0)
																				{
																					if (strTimeZone.Length > 0)
																						sQuery += StringTable.Get(25470) + strTimeZone + StringTable.Get(25173) + strStartTime;
																					else
																						sQuery += StringTable.Get(25487) + strStartTime;
																					sQuery += StringTable.Get(15852);
																				}

																				if (strEndTime.Length > 0)
																				{
																					// For a recurring event, the end keeps its time but
																					// takes the start's date. The part of the start
																					// before 'T' is joined to the end from its 'T'
																					// onward, so D1T0900 and D2T1000 give D1T1000. A
																					// start without 'T' leaves only the end's time part.
																					if (strRecurrence.Length > 0)
																					{
																						string strStartDate = "";
																						int iTimePos = strStartTime.IndexOf('T', 0);
																						if (iTimePos != -1)
																						{
																							strStartDate = strStartTime.Substring(0, iTimePos);
																						}
																						string strEndClock = strEndTime;
																						iTimePos = strEndClock.IndexOf('T', 0);
																						if (iTimePos != -1)
																						{
																							strEndClock = strEndClock.Remove(0, iTimePos);
																						}
																						strEndTime = strStartDate + strEndClock;
																					}

																					if (strTimeZone.Length > 0)
																						sQuery += StringTable.Get(25504) + strTimeZone + StringTable.Get(25173) + strEndTime;
																					else
																						sQuery += StringTable.Get(25517) + strEndTime;
																					sQuery += StringTable.Get(15852);
																				}

																				if (strSummary.Length > 0)
																					sQuery += StringTable.Get(25530) + strSummary + StringTable.Get(15852);
																				if (strLocation.Length > 0)
																					sQuery += StringTable.Get(25575) + strLocation + StringTable.Get(15852);
																				// The busy-status line gets one of two values; any
																				// other status leaves the label with no value.
																				if (strBusyStatus.Length > 0)
																				{
																					sQuery += StringTable.Get(25743);
																					if (strBusyStatus == StringTable.Get(12749))
																						sQuery += StringTable.Get(25806);
																					else if (strBusyStatus == StringTable.Get(1892))
																						sQuery += StringTable.Get(25815);
																					sQuery += StringTable.Get(15852);
																				}
																				// The all-day and alarm lines are added when the
																				// value begins with 1.
																				if (strAllDay.StartsWith("1"))
																					sQuery += StringTable.Get(25824) + StringTable.Get(15852);
																				if (strAlarm.StartsWith("1"))
																					sQuery += StringTable.Get(25851) + StringTable.Get(15852);
																				if (strRecurrence.Length > 0)
																				{
																					// The recurrence rule holds the kind, then the
																					// interval, days, month and end when present, all on
																					// one line.
																					sQuery += StringTable.Get(25880) + strRecurrence;
																					if (strRecurrenceInterval.Length > 0)
																						sQuery += StringTable.Get(25923) + strRecurrenceInterval;
																					if (strRecurrenceDays.Length > 0)
																						sQuery += StringTable.Get(25944) + strRecurrenceDays;
																					if (strRecurrenceMonth.Length > 0)
																						sQuery += StringTable.Get(25969) + strRecurrenceMonth;
																					if (strRecurrenceEnd.Length > 0)
																						sQuery += StringTable.Get(25988) + strRecurrenceEnd;
																					sQuery += StringTable.Get(15852);
																				}
																				sQuery += StringTable.Get(26003) + StringTable.Get(15852);
																				sQuery += StringTable.Get(26024) + StringTable.Get(15852);

																				StreamWriter objFile = null;
																				try
																				{
																					// Write(sQuery, sQuery.Length) binds to the format
																					// overload. If the text holds braces that are not
																					// valid format items, it throws before writing
																					// anything, and the catch writes the text again with
																					// the plain overload.
																					objFile = new StreamWriter(strIcsFile);
																					if (objFile != null)
																					{
																						objFile.Write(sQuery, sQuery.Length);
																						objFile.Write(StringTable.Get(15852), 2);
																						objFile.Close();
																					}
																				}
																				catch
																				{
																					try
																					{
																						objFile.Write(sQuery);
																						objFile.Write(StringTable.Get(15852), 2);
																					}
																					catch
																					{
																					}
																					objFile.Close();
																				}

																				// The demo check works as for contacts: the PST item
																				// count in type 0, otherwise the appointments
																				// numbered so far in this file.
																				bHasLimitReached = true;

																				if (iSavingType == 0)
																					iSavedCount = folderInfo_Write.ContentCount;
																				else
																					iSavedCount = iItemsCounter;

																				if (bIsDemoVersion && iSavedCount >= 25)
																				{
																					bHasLimitReached = false;
																				}

																				if (bHasLimitReached)
																				{
																					try
																					{
																						MapiCalendar objCalendar = null;
																						// The ICS file is loaded as an Appointment and
																						// wrapped as a request alternate view in an empty
																						// MailMessage. That message is converted to a
																						// Unicode MapiMessage and cast to MapiCalendar; if
																						// this fails, the calendar stays null but the item
																						// is still counted.
																						Appointment objAppointment = Appointment.Load(strIcsFile);
																						if (objAppointment != null)
																						{
																							iItemsCounter++;
																							UpdateProcessedCount(iSavedCount + 1);

																							MailMessage objCalendarMessage = new MailMessage();
																							try
																							{
																								objCalendarMessage.AddAlternateView(objAppointment.RequestApointment());
																								MapiMessage objMapiCalendarMessage = MapiMessage.FromMailMessage(objCalendarMessage, MapiConversionOptions.UnicodeFormat);
																								objCalendar = (MapiCalendar)objMapiCalendarMessage.ToMapiMessageItem();
																							}
																							catch
																							{
																								objCalendar = null;
																							}

																							try
																							{
																								// Each attendee's text form becomes both the display
																								// name and the address of a To recipient. With a
																								// null calendar the assignment throws, and the
																								// attendees are dropped.
																								if (objAppointment != null && objAppointment.Attendees != null && objAppointment.Attendees.Count > 0)
																								{
																									MapiRecipientCollection objRecipients = new MapiRecipientCollection();
																									for (int iAttendee = 0; iAttendee < objAppointment.Attendees.Count; iAttendee++)
																									{
																										if (this.bSkipCurrentItem)
																											break;
																										objRecipients.Add(objAppointment.Attendees[iAttendee].ToString(),
																											objAppointment.Attendees[iAttendee].ToString(), MapiRecipientType.MAPI_TO);
																									}
																									MapiCalendarAttendees objAttendees = new MapiCalendarAttendees();
																									objAttendees.AppointmentRecipients = objRecipients;
																									objAttendees.ResponseRequested = false;
																									objCalendar.Attendees = objAttendees;
																								}
																							}
																							catch
																							{
																							}

																							// Type 2 calendar export saves each appointment as a
																							// numbered ICS file and appends its text to one
																							// combined file, separated by a line terminator once
																							// that file exists. The numbered file is then
																							// deleted.
																							if (objCalendar != null && iSavingType == 2 && blIsCalendarExport)
																							{
																								string strCalendarFile = string.Empty;
																								try
																								{
																									strCalendarFile = strCalendarOutputPath + StringTable.Get(1451) + StringTable.Get(26051)
																										+ iItemsCounter.ToString() + StringTable.Get(23927);
																									string strAllCalendarFile = strCalendarOutputPath + StringTable.Get(1451)
																										+ StringTable.Get(26070) + StringTable.Get(23927);

																									objCalendar.Save(strCalendarFile, AppointmentSaveFormat.Ics);
																									try
																									{
																										string strCalendarText = Encoding.UTF8.GetString(File.ReadAllBytes(strCalendarFile));
																										if (File.Exists(strAllCalendarFile))
																											File.AppendAllText(strAllCalendarFile, StringTable.Get(15852));
																										File.AppendAllText(strAllCalendarFile, strCalendarText);
																										File.Delete(strCalendarFile);
																									}
																									catch
																									{
																									}
																								}
																								catch
																								{
																								}
																							}
																						}
																					}
																					catch
																					{
																					}
																				}
																				else
																				{
																					// Once past the demo limit, reading stops.
																					blStopReading = true;
																					break;
																				}
																			}
																		}
																		catch
																		{
																		}

																		strCurrentTag = StringTable.Get(12668) + objXmlReader.Name + StringTable.Get(11676);
																		break;
																	case XmlNodeType.Attribute:
																		break;
																	}
																}
																catch
																{
																}
															}
															objXmlReader.Close();
														}
														catch
														{
														}
													}
												}
												catch
												{
												}
												#endregion
											}
											else
											{
												// Mail path: the converted file is loaded, turned
												// into a Unicode MapiMessage, and written to the
												// destination of the saving type. Types 4 and 12
												// need the writer opened above. A load failure is
												// swallowed, and the entry produces nothing.
												MailMessage objMailMessage = MailMessage.Load(strEmlFile);
												MapiMessage objMapiMessage = MapiMessage.FromMailMessage(objMailMessage, MapiConversionOptions.UnicodeFormat);

												if (iSavingType == 2)
												{
													try
													{
														// The file name is made from BuildFileName, a
														// separator and the next item number (5 when 4 items
														// exist), followed by the string-table extension.
														string strMsgFile = folderPath + StringTable.Get(1451) + BuildFileName(objMailMessage, iSavedCount + 1) + StringTable.Get(1448)
															+ (iSavedCount + 1).ToString() + StringTable.Get(13792);
														SaveMessageItem(objMailMessage, objMapiMessage, strMsgFile, folderPath);
													}
													catch
													{
													}
												}
												else if (iSavingType == 0)
													folderInfo_Write.AddMessage(objMapiMessage);
												else if (iSavingType == 4 || iSavingType == 12)
													objMboxWriter.WriteMessage(objMailMessage);
												else if (iSavingType == 11)
													Client.AppendMessage(objExchangeFolder.Uri, objMailMessage);
											}
										}
									}
								}
								catch
								{
								}

								// The mbox writer and stream are closed after each entry, so the
								// next entry of the same folder reopens the file in append mode
								// and counts it again.
								if ((iSavingType == 4 || iSavingType == 12) && objMboxWriter != null)
								{
									try
									{
										if (objMboxStream != null)
										{
											objMboxStream.Close();
											objMboxStream = null;
										}
										if (objMboxWriter != null)
										{
											objMboxWriter.Dispose();
											objMboxWriter = null;
										}
									}
									catch
									{
									}
								}

								// The converted file is deleted; for contact and calendar entries
								// this is the extracted text itself. Extracted mail text stays in
								// the data folder until the folder is cleared at the next call.
								if (File.Exists(strEmlFile))
									File.Delete(strEmlFile);
							}

							// Advances to the next entry at the end of normal processing.
							zipEntry = zipInputStream.GetNextEntry();
						}
						catch
						{
							// After an error the loop tries to move on to the next entry; if even
							// that fails, the loop ends.
							try
							{
								zipEntry = zipInputStream.GetNextEntry();
							}
							catch
							{
								break;
							}
						}
					}
					// ZipFile and the raw stream are closed after the loop. On an error, the raw
					// stream is still closed by the catch and disposed in finally.
					zipFile.Close();
					fileStream.Close();
				}
				catch
				{
					fileStream.Close();
				}
				finally
				{
					if (fileStream != null) fileStream.Dispose();
				}
			}
			catch
			{
			}
		}
		#endregion

		#endregion
	}
}
