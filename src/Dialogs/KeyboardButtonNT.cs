/*
 * A keyboard-dialog button that carries one character alongside its label text; each constructor
 * hands its bitmaps, text, font and colour to the base button and then stores the character.
 */
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  //===========================================================================
  public class KeyboardButtonNT : TextButtonNT
  {
    /// <summary>
    /// The constructors always overwrite this, so '\0' is only seen before the constructor body
    /// runs.
    /// </summary>
    private char            m_Character = '\0';
    
    /// <summary>
    /// The character and TextLine are separate arguments, so a button's label need not match the
    /// character it holds.
    /// </summary>
    public KeyboardButtonNT(KeyboardDialogNT KeyboardDialog, BitmapNT Bitmap, char Character, string TextLine,
      FontNT ButtonFont, ColorNT CharacterColor) : base(KeyboardDialog, Bitmap, TextLine, ButtonFont, CharacterColor)
    {
      m_Character = Character;
    }

    public KeyboardButtonNT(KeyboardDialogNT KeyboardDialog, BitmapNT NormalBitmap, BitmapNT PressesBitmap, char Character,
      string TextLine, FontNT ButtonFont, ColorNT CharacterColor) : base(KeyboardDialog, NormalBitmap, PressesBitmap, TextLine, ButtonFont, CharacterColor)
    {
      m_Character = Character;
    }

    public KeyboardButtonNT(KeyboardDialogNT KeyboardDialog, amBitmap NormalBitmap, amBitmap PressesBitmap, amBitmap DisabledBitmap,
      bool UseReferenceBitmap, char Character, string TextLine,
      FontNT ButtonFont, ColorNT CharacterColor) : base(KeyboardDialog, NormalBitmap, PressesBitmap, DisabledBitmap, UseReferenceBitmap, TextLine, ButtonFont, CharacterColor)
    {
      m_Character = Character;
    }

    /// <summary>
    /// The setter changes only the stored character; the label text given to the base stays as it
    /// was.
    /// </summary>
    public char Character
    {
      get { return m_Character; }
      set { m_Character = value; }
    }

  }
}
