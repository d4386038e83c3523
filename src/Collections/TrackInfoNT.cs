/*
 * Holds one stored track: a display name, an enabled flag, and the TrackNT with its points. The
 * binary form is one signature byte, then a 20-character name at two bytes per character (high
 * byte first), then the track data.
 */
using System;
using System.Drawing;
using System.IO;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Navigation;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	public class TrackInfoNT
	{
		private const byte	TRACK_VERSION_SIGNATURE = 0x01;
		private const byte  TRACK_NAME_LENGTH       = 20;

		private string m_TrackName = String.Empty;
		private bool   m_IsEnabled = true;
		private TrackNT m_Track = null;
		private GPSInformationNT m_GPSInformation = null;
        private static byte[] INT_BYTE_ARRAY = new byte[sizeof(int)];

		public TrackInfoNT(GPSInformationNT GPSInformation)
		{
			m_GPSInformation = GPSInformation;
			m_Track = new TrackNT(m_GPSInformation);
		}

		public bool IsEnabled
		{
			get { return m_IsEnabled; }
			set { m_IsEnabled = value; }
		}

		public TrackNT Track
		{
			get { return m_Track; }
		}

		public string TrackName
		{
			get { return m_TrackName; }
		}

		public int Add(TrackPointNT value)
		{
            if (Track != null)  return Track.Add(value);
			return -1;
		}

		public void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if ( (!IsEnabled) || (Track == null) ) return;
			Track.Draw(SurfaceBitmap,ScreenRectangle);
		}
		
		public void LoadFromStream(Stream BinaryStream)
		{
			byte UpperByte, LowerByte;
			char SingleChar;

			// When the first byte is not the signature, that byte is already consumed. The name
			// falls back to the localized text plus " 1", and track data is read from the next
			// byte.
			if ( (byte)(BinaryStream.ReadByte()) == TRACK_VERSION_SIGNATURE )
			{
				// retrieve the track name
				m_TrackName = String.Empty;
				for ( int i=0; i<TRACK_NAME_LENGTH; i++ )
				{
					UpperByte = (byte)(BinaryStream.ReadByte());
					LowerByte = (byte)(BinaryStream.ReadByte());
					if ( ( UpperByte == 0 ) && ( LowerByte == 0 ) )
					{
						// A 0x0000 pair ends the name, and the rest of the fixed 40-byte field is
						// skipped, so the stream must support Seek. Stopping at i = 5 skips (20 -
						// 5 - 1) * 2 = 28 bytes.
						BinaryStream.Seek((TRACK_NAME_LENGTH-i-1)*2, SeekOrigin.Current);
						break;
					}
					// Rebuilds the character from its high and low bytes: 0x00 followed by 0x41
					// gives 'A'.
					SingleChar = ((char)((UpperByte << 8) + LowerByte));
					m_TrackName += SingleChar;
				}
			}
			else // set a default track name
			{
				m_TrackName = LocalizerNT.Localize("SETTINGS_TRACK_TAB");
				m_TrackName = m_TrackName + " 1";
			}

			// retrieve track data
			if ( IsEnabled )
			{
                // Track data is read only for an enabled track. A disabled track keeps its name
                // and leaves the rest of the stream unread.
                if (m_Track == null)
                {
                    m_Track = new TrackNT(m_GPSInformation);
                }
				m_Track.LoadFromStream(BinaryStream);
			}
		}

		public void SaveIntoStream(Stream BinaryStream)
		{
			byte UpperByte, LowerByte;
			
			// save the track version signature
			BinaryStream.WriteByte(TRACK_VERSION_SIGNATURE);

			// save the track name
			for ( int i=0; i<TRACK_NAME_LENGTH; i++ )
			{
				// Names shorter than 20 characters are padded with zero pairs, which
				// LoadFromStream reads as the end of the name. Characters past the 20th are not
				// written.
				if ( i >= m_TrackName.Length )
				{
					BinaryStream.WriteByte(0);
					BinaryStream.WriteByte(0);
				}
				else
				{
					UpperByte = (byte)((m_TrackName[i] >> 8 ) & 0xFF);
					LowerByte = (byte)(m_TrackName[i] & 0xFF);
					BinaryStream.WriteByte(UpperByte);
					BinaryStream.WriteByte(LowerByte);
				}
			}
			
			// save track data
			if ( Track != null )
			{	
				// Written whenever a track exists, even when IsEnabled is false.
				Track.SaveIntoStream(BinaryStream);
			}
		}
	}
}
