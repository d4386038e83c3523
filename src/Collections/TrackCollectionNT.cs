/*
 * Keeps stored GPS tracks as a list of TrackInfoNT objects, plus one current TrackInfoNT that
 * receives new track points. Tracks live in the application directory as binary files named
 * NavigationData, a number and .Bin. LoadNavigationData reads numbers 1 to 25 into the current
 * track and adds it to the list. SaveNavigationData writes the current track to file number 1,
 * going through file number 0 first. Draw paints every listed track.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	public class TrackCollectionNT : CollectionBase
	{
		private const string NAVIGATION_DATA_BANK_BINARY_FILE_NAME     = "NavigationData";
		private const string NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION = ".Bin";
		private const string NAVIGATION_DATA_BANK_BINARY_RESERV_FILE_NAME = NAVIGATION_DATA_BANK_BINARY_FILE_NAME +
																		   "0" + NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION;		

		public const int MAXIMAL_AMOUNT_OF_STORED_TRACKS = 25;

		private int m_LastUsedIndex = 0;
		private TrackInfoNT m_TrackInfo = null;

		public TrackCollectionNT(GPSInformationNT GPSInformation)
		{
			m_TrackInfo = new TrackInfoNT( GPSInformation );
		}

		public TrackInfoNT this[int index]
		{ 
			get
			{
				return (TrackInfoNT)(List[index]);
			}
		}

		public TrackInfoNT  TrackInfo
		{ 
			get
			{
				return m_TrackInfo;
			}
		}

		public int Add(TrackPointNT value)
		{
			if ( m_TrackInfo != null ) return m_TrackInfo.Add(value);
            return -1;
		}

		public int Add(TrackInfoNT value)
		{
            // The test is Count < 24, so at most 24 tracks are listed. At Count 24 it returns -1
            // and adds nothing.
            if (Count < MAXIMAL_AMOUNT_OF_STORED_TRACKS-1)  return List.Add(value);
            return -1;
		}

		public void  Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			for ( int i=0; i<Count; i++ )
			{
				this[i].Draw(SurfaceBitmap,ScreenRectangle);
			}
		}

		public int RetrieveNextUniqueName()
		{ 
			// Pre-increment: the first call returns 1 and the next returns 2. The counter is kept
			// in memory only.
			return ++m_LastUsedIndex;
		}

		public void LoadNavigationData()
		{
			for ( int i=1; i<=MAXIMAL_AMOUNT_OF_STORED_TRACKS; i++ )
			{
				// A missing or unreadable file skips only that number, and the loop moves on to
				// the next.
				try
				{
					FileStream FilterDataStorage = null;

					string ApplicationDirectory = ConstantsNT.APPLICATION_DIRECTORY;
					if ( File.Exists(ApplicationDirectory + Path.DirectorySeparatorChar +
									 NAVIGATION_DATA_BANK_BINARY_FILE_NAME +
									 i.ToString() +
									 NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION) )
					{
						 FilterDataStorage = new FileStream(ApplicationDirectory + Path.DirectorySeparatorChar +
															NAVIGATION_DATA_BANK_BINARY_FILE_NAME +
															i.ToString() +
															NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION,
														    FileMode.Open);
					}
					else continue;

					// Every file is loaded into the same m_TrackInfo, and that same object is
					// added, so each list entry refers to one object.
					m_TrackInfo.LoadFromStream(FilterDataStorage);
                    Add(m_TrackInfo);

					FilterDataStorage.Close();
				}
				catch(Exception)
				{
					// if any error just ignore the track(s)
				}
			}
		}

		/// <summary>
		/// The new data is flushed and closed in file 0 before file 1 is deleted and file 0 is
		/// renamed to take its place. If any step throws, the error is swallowed and the files are
		/// left as they are.
		/// </summary>
		public void SaveNavigationData()
		{
			try
			{
				string ApplicationDirectory = ConstantsNT.APPLICATION_DIRECTORY;

				// Create truncates the file when the track is enabled. OpenOrCreate writes over an
				// existing file from its start without truncating it.
				FileStream FilterDataStorage = new FileStream(ApplicationDirectory + Path.DirectorySeparatorChar +
															  NAVIGATION_DATA_BANK_BINARY_RESERV_FILE_NAME,
															  m_TrackInfo.IsEnabled ? FileMode.Create : FileMode.OpenOrCreate);
				m_TrackInfo.SaveIntoStream(FilterDataStorage);
				FilterDataStorage.Flush();
				FilterDataStorage.Close();

				// remove the previosly stored track by the current index
				File.Delete(ApplicationDirectory + Path.DirectorySeparatorChar +
							NAVIGATION_DATA_BANK_BINARY_FILE_NAME +
							"1" +
							NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION);
			    
				// restore the track under the proper name
				File.Move(ApplicationDirectory + Path.DirectorySeparatorChar + NAVIGATION_DATA_BANK_BINARY_RESERV_FILE_NAME,
					      ApplicationDirectory + Path.DirectorySeparatorChar + NAVIGATION_DATA_BANK_BINARY_FILE_NAME + "1" +
						  NAVIGATION_DATA_BANK_BINARY_FILE_EXPANSION);
			}
			catch (Exception)	
			{
				// do nothing just ignore to current state
			}
		}
	}
}
