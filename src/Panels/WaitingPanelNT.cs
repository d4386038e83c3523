/*
 * Shows a waiting panel centred in its parent, with a caption, a ten-frame animated strip and an
 * optional stop button. StartUsing resets the state, stores the three callbacks, runs the start
 * callback and lays the panel out. The host then drives two timers. OnTimer polls the progress
 * callback and, when the process finishes, hands off to the termination callback through the same
 * handler the stop button uses. OnFastTimer advances the animation frame and asks the application
 * to repaint. Draw picks the frame image from the shared frame index.
 */
namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Threading;
	using LocalOpenNETCF.Drawing;
	using ZenriTix.OBTATIX.FenteNor.WindowsCE;
	using ZenriTix.OBTATIX.FenteNor.BaseTypes;

	///<summary>
	///Класс для панели ожидания нового режима.
	///</summary>	
	public class WaitingPanelNT : ContentDialogNT
	{
		#region Class Members

		/// <summary>
		/// Static, so the count is shared by every instance; StartUsing resets it to zero. It
		/// counts fast-timer ticks since the last frame change.
		/// </summary>
		private static int m_FastCounter = 0;
		/// <summary>
		/// Index 0..9 of the strip frame that Draw shows; also static and shared, and reset by
		/// StartUsing.
		/// </summary>
		private static int m_CurrentBitmapCount = 0;

		private ThreadPriority m_CurrentPriority;

		/// <summary>
		/// Value handed to the termination callback; it is true only while MouseClick is checking
		/// the stop button.
		/// </summary>
		private bool m_IsCanceled = false;

		/// <summary>
		/// Set through the progress callback's out parameter; while it is true, both timer handlers
		/// return at once.
		/// </summary>
		private bool m_IsFinished = false;

		/// <summary>
		/// Last progress value seen; OnTimer compares the callback's returned value with it to
		/// decide whether anything changed.
		/// </summary>
		private int m_ProgressValue = 0;

		private bool m_IsSuccess = false;
		
		/// <summary>
		/// Controls both whether the stop button is drawn and whether it receives clicks.
		/// </summary>
		private bool m_IsCancelNeed = true;
		
		private WaitingPanelStartingDelegateNT m_StartCallback = null;

		private WaitingPanelProgressDelegateNT m_ProgressCallback = null;

		private WaitingPanelTerminationDelegateNT m_TerminationCallback = null;

		private int m_OffsetX = 0;

		private int m_OffsetY = 0;

		private LabelNT m_CaptionLabel = null;

		private amBitmap m_Background = null;

		private amBitmap m_Line_01 = null;

		private amBitmap m_Line_02 = null;

		private amBitmap m_Line_03 = null;

		private amBitmap m_Line_04 = null;

		private amBitmap m_Line_05 = null;

		private amBitmap m_Line_06 = null;

		private amBitmap m_Line_07 = null;

		private amBitmap m_Line_08 = null;

		private amBitmap m_Line_09 = null;

		private amBitmap m_Line_10 = null;

		private ButtonNT m_CancelButton = null;

		#endregion	


		#region Contructors

		/// <summary>
		/// Loads the background and the ten frame images and creates the label and button. The
		/// panel's real size and the button's position are only set later, by CalculateChildLayout,
		/// from the background bitmap's size.
		/// </summary>
		public WaitingPanelNT(Rectangle rRectangle, IRealApplicationNT IRealApplication) : base(false, rRectangle, PanelBackgroundBitmapsNT.NONE, IRealApplication)
		{	
			m_Background = new amBitmap(ImageResourceNT.IDR_PNG_W_BG);
			m_Line_01 = new amBitmap(ImageResourceNT.IDR_PNG_W_01);
			m_Line_02 = new amBitmap(ImageResourceNT.IDR_PNG_W_02);
			m_Line_03 = new amBitmap(ImageResourceNT.IDR_PNG_W_03);
			m_Line_04 = new amBitmap(ImageResourceNT.IDR_PNG_W_04);
			m_Line_05 = new amBitmap(ImageResourceNT.IDR_PNG_W_05);
			m_Line_06 = new amBitmap(ImageResourceNT.IDR_PNG_W_06);
			m_Line_07 = new amBitmap(ImageResourceNT.IDR_PNG_W_07);
			m_Line_08 = new amBitmap(ImageResourceNT.IDR_PNG_W_08);
			m_Line_09 = new amBitmap(ImageResourceNT.IDR_PNG_W_09);
			m_Line_10 = new amBitmap(ImageResourceNT.IDR_PNG_W_10);
			
			m_CaptionLabel = new LabelNT(Rectangle, FontNT.TextFont, "");
			m_CaptionLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_CaptionLabel.ForegroundColor = new ColorNT(InterfaceColorNT.ContentPanelForegroundColor);			
			m_CaptionLabel.TextPosition = TextPositionNT.StandardCenter;
			
			m_CancelButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_STOP_01, ImageResourceNT.IDR_PNG_STOP_02, true, new Point(0, 0));
			m_CancelButton.OnClickedEvent += new OnClickedHandlerNT(CancelButton_OnClick);
		}

		#endregion


		#region Methods

		/// <summary>
		/// Disposes each bitmap, the label and the button, nulling each field so a repeated call
		/// skips it. The click handler is detached before the button is disposed, then the base
		/// panel is disposed.
		/// </summary>
		public override void Dispose()
		{
			// освобождаем ресурсы активной панели
			if (m_Background != null)
			{
				m_Background.Dispose();
				m_Background = null;
			}

			if (m_Line_01 != null)
			{
				m_Line_01.Dispose();
				m_Line_01 = null;
			}

			if (m_Line_02 != null)
			{
				m_Line_02.Dispose();
				m_Line_02 = null;
			}

			if (m_Line_03 != null)
			{
				m_Line_03.Dispose();
				m_Line_03 = null;
			}

			if (m_Line_04 != null)
			{
				m_Line_04.Dispose();
				m_Line_04 = null;
			}

			if (m_Line_05 != null)
			{
				m_Line_05.Dispose();
				m_Line_05 = null;
			}

			if (m_Line_06 != null)
			{
				m_Line_06.Dispose();
				m_Line_06 = null;
			}

			if (m_Line_07 != null)
			{
				m_Line_07.Dispose();
				m_Line_07 = null;
			}

			if (m_Line_08 != null)
			{
				m_Line_08.Dispose();
				m_Line_08 = null;
			}

			if (m_Line_09 != null)
			{
				m_Line_09.Dispose();
				m_Line_09 = null;
			}

			if (m_Line_10 != null)
			{
				m_Line_10.Dispose();
				m_Line_10 = null;
			}

			if (m_CaptionLabel != null)
			{
				m_CaptionLabel.Dispose();
				m_CaptionLabel = null;
			}

			if (m_CancelButton != null)
			{
				// Removing a new delegate instance detaches the earlier subscription, because
				// delegates compare equal by target and method.
				m_CancelButton.OnClickedEvent -= new OnClickedHandlerNT(CancelButton_OnClick);
				m_CancelButton.Dispose();
				m_CancelButton = null;
			}			

			base.Dispose();
		}

		public void StartUsing(string TitleText, string NormalPromptText, string FailedPromptText, string NormalButtonText, string FailedButtonText, WaitingPanelStartingDelegateNT StartCallback, WaitingPanelProgressDelegateNT ProgressCallback, WaitingPanelTerminationDelegateNT TerminationCallback)	
		{
			// Same as the full overload with the stop button enabled.
			StartUsing(TitleText, NormalPromptText, FailedPromptText, NormalButtonText, FailedButtonText, StartCallback, ProgressCallback, TerminationCallback, true);
		}

		public void StartUsing(string TitleText, string NormalPromptText, string FailedPromptText, string NormalButtonText, string FailedButtonText, WaitingPanelStartingDelegateNT StartCallback, WaitingPanelProgressDelegateNT ProgressCallback, WaitingPanelTerminationDelegateNT TerminationCallback, bool IsCancelNeed)
		{			
			// Only the start callback is checked for null here; the progress and termination
			// callbacks are invoked later without a check.
			m_CaptionLabel.Text = TitleText;

			m_StartCallback = StartCallback;
			m_ProgressCallback = ProgressCallback;
			m_TerminationCallback = TerminationCallback;

			m_IsCanceled = false;
			m_IsFinished = false;

			m_ProgressValue = 0;
			m_IsSuccess = false;

			m_IsCancelNeed = IsCancelNeed;
			// Restarts the animation from the first frame and the frame-tick count from zero on
			// each run.
			m_CurrentBitmapCount = 0;
			m_FastCounter = 0;

			if (m_StartCallback != null)
			{
				// The start callback runs before the layout is calculated.
				m_StartCallback();
			}

			CalculateChildLayout();
		}

		// пересчитать размеры дочерних
		public override void CalculateChildLayout()
		{		
			// вычисляем размеры текущей панели
			Rectangle = new Rectangle(ParentRectangle.X + (ParentRectangle.Width - m_Background.Width) / 2, ParentRectangle.Y + (ParentRectangle.Height - m_Background.Height) / 2, m_Background.Width, m_Background.Height);
			
			// вычисляем размеры бегунка
			m_OffsetX = LayoutNT.GetSize(LayoutSizesNT.WAITING_PANEL_X_OFFSET_SIZE);
			m_OffsetY = LayoutNT.GetSize(LayoutSizesNT.WAITING_PANEL_Y_OFFSET_SIZE);
			// Example: with a background 300 wide and an X offset of 10, the label sits at the
			// panel's X + 10 and is 280 wide. For a 300x120 panel, a 40x40 button and offsets of
			// 10, the button's relative location becomes (250, 70), inset from the bottom-right
			// corner.
			int iTextHeight = LayoutNT.GetSize(LayoutSizesNT.WAITING_PANEL_TEXT_HEIGHT_SIZE);

			// вычисляем размеры текстовой метки
			m_CaptionLabel.Rectangle = new Rectangle(Rectangle.X + m_OffsetX, Rectangle.Y + m_OffsetY, m_Background.Width - 2 * m_OffsetX, iTextHeight);
			
			// вычисляем размеры кнопки
			m_CancelButton.RelativeLocation = new Point(Rectangle.Width - (m_CancelButton.Width + m_OffsetX), Rectangle.Height - (m_CancelButton.Height + m_OffsetY));

			// Overrides the foreground colour set in the constructor on every layout pass.
			m_CaptionLabel.ForegroundColor = ColorNT.MapPanelsTextColor;

			base.CalculateChildLayout();
		}

		// обработка события изменения необходимых размеров в библиотеке
		public override void OnSettingsChanged()
		{
			// Offsets and the text height come from LayoutNT, so a settings change requires the
			// layout to be recalculated.
			CalculateChildLayout();
		}

		// обработка событий таймера
		public void OnTimer()
		{
			// Polled by the host; it does nothing while the panel is hidden or the run has already
			// finished.
			if (!Visible || m_IsFinished)
			{
				return;
			}
			// A copy is passed by ref so the callback can leave it unchanged, and the result is
			// then compared with the stored value.
			int iProgressValue = m_ProgressValue;

			// вызываем функцию прогресса для проверки завершения и получения текущего смещения
			m_ProgressCallback(out m_IsFinished, ref iProgressValue, out m_IsSuccess);

			// определяем завершение процесса по любой причине
			if (!m_IsFinished && m_ProgressValue == iProgressValue)
			{
				// процесс не завершен и смещение бегунка не изменилось
				return;
			}

			// сохраняем новое смещение, производим перерасчет положения окна и бегунка
			m_ProgressValue = iProgressValue;
			// Layout is recalculated only when the progress value changed or the process ended.
			CalculateChildLayout();

			// завершаем процесс расчета, если требуется
			if (m_IsFinished)
			{
				// вызываем те же действия, что и при нажатии любой кнопки
				m_IsCanceled = false;
				// Clearing m_IsCanceled makes the termination callback receive false, marking
				// normal completion rather than cancellation.
				CancelButton_OnClick(this, Point.Empty, false);
			}
		}

		// обработка событий быстрого таймера
		public void OnFastTimer()
		{
			if (!Visible || m_IsFinished)
			{
				return;
			}
			// The post-increment returns early while the old value is 0..3. The frame therefore
			// advances on every fifth tick, when the value read is 4.
			if (m_FastCounter++ < 4)
			{
				return;
			}
			m_FastCounter = 0;
			// Wraps from 9 back to 0, cycling through the ten frames.
			if (++m_CurrentBitmapCount > 9)
			{
				m_CurrentBitmapCount = 0;
			}

			// Requests a repaint so that Draw shows the new frame.
			m_IRealApplication.OnInvalidate();
		}


		// отрисовка панели
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			// если темка не видима - не рисуем ее
			if (!Visible)
			{
				return;
			}

			// сначала отрисовываем базу
			base.Draw(SurfaceBitmap, ScreenRectangle);

			// рисуем фон
			GraphicsEx objGraphics = SurfaceBitmap.CreateGraphics();
			AlgorithmsNT.DrawImage(objGraphics, m_Background.Bitmap, new Point(Rectangle.X, Rectangle.Y), m_Background.GetPixel(new Point(0, 0)));

			// рисуем бегунок
			BitmapNT objPicture = null;
			// Indexes 0..8 select frames 1..9; any other value, normally 9, falls through to the
			// tenth frame.
			if (m_CurrentBitmapCount == 0)
			{
				objPicture = m_Line_01.Bitmap;
			}
			else if (m_CurrentBitmapCount == 1)
			{
				objPicture = m_Line_02.Bitmap;
			}
			else if (m_CurrentBitmapCount == 2)
			{
				objPicture = m_Line_03.Bitmap;
			}
			else if (m_CurrentBitmapCount == 3)
			{
				objPicture = m_Line_04.Bitmap;
			}
			else if (m_CurrentBitmapCount == 4)
			{
				objPicture = m_Line_05.Bitmap;
			}
			else if (m_CurrentBitmapCount == 5)
			{
				objPicture = m_Line_06.Bitmap;
			}
			else if (m_CurrentBitmapCount == 6)
			{
				objPicture = m_Line_07.Bitmap;
			}
			else if (m_CurrentBitmapCount == 7)
			{
				objPicture = m_Line_08.Bitmap;
			}
			else if (m_CurrentBitmapCount == 8)
			{
				objPicture = m_Line_09.Bitmap;
			}
			else
			{
				objPicture = m_Line_10.Bitmap;
			}

			// The frame is drawn at the bottom-left corner, inset by the same offsets as the stop
			// button at the bottom-right.
			AlgorithmsNT.DrawImage(objGraphics, objPicture, new Point(Rectangle.X + m_OffsetX, Rectangle.Y + Rectangle.Height - (objPicture.Height + m_OffsetY)), objPicture.GetPixel(new Point(0, 0)));
			// Graphics are released before the label and button draw themselves onto the same
			// surface.
			SurfaceBitmap.ReleaseGraphics(objGraphics);

			// рисуем метку
			m_CaptionLabel.Draw(SurfaceBitmap, ScreenRectangle);

			// рисуем кнопку
			if (m_IsCancelNeed)
			{
				// When IsCancelNeed is false, the button is neither drawn here nor offered clicks
				// in MouseClick.
				m_CancelButton.Draw(SurfaceBitmap, ScreenRectangle);
			}
		}

		// отрисовка нажатой панели
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			// если темка не видима - не обрабатываем операции с ней
			// ждём следующего раза, когда прорисуется панель
			if (!Visible)
			{
				return;
			}

			// сначала обрабатываем базу
			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			// обработка метки
			m_CaptionLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			// обработка кнопки
			if (m_IsCancelNeed)
			{
				m_CancelButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			}
		}


		// нажатие
		public override bool MouseClick(Point Location, bool LongClick)
		{
			// если панель ожидания не видима - обработка не требуется
			// ждём следующего раза, когда прорисуется панель
			if (!Visible)
			{
				// A hidden panel does not consume the click.
				return false;
			}

			// нажатие кнопки означает отмену
			m_IsCanceled = true;

			// проверяем кнопки
			if (m_IsCancelNeed && m_CancelButton.MouseClick(Location, LongClick))
			{
				// m_IsCanceled was set before the button check so that a termination call made
				// during that check sees true. It stays true on this return.
				return true;
			}

			// If the button did not take the click, the flag is cleared so a later completion
			// reports false. Clicks inside the panel's area are still consumed.
			m_IsCanceled = false;

			// событие отправлено - если оно попало в область панели
			return IntersectsWith(Location);
		}

		#endregion


		#region Event Handlers

		// обработка нажатия кнопки CancelButton
		private void CancelButton_OnClick(object Sender, Point Location, bool LongClick)
		{
			// вызываем функцию процесса, что бы она закончила свою работу
			m_TerminationCallback(m_IsCanceled);			
		}	

		#endregion
	}
}
