/*
 * Wraps one multicast OnClickedHandlerNT delegate so handlers can be added and removed with + and
 * - and raised through Fire. The + operator turns a null wrapper into a new one holding the
 * handler, so "x += h" works on a field that was never set, and Fire does nothing while no handler
 * is attached.
 */
using System;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	// Clicked Event Wrapper With Subscriber Management.
	public class ClickedEventNT
	{
		private OnClickedHandlerNT m_Handler;

		// Create An Object.
		public ClickedEventNT()
			: this(null)
		{
		}


		public ClickedEventNT(OnClickedHandlerNT ochHandler)
		{
			m_Handler = ochHandler;
		}


		public static ClickedEventNT operator +(ClickedEventNT ceEvent, OnClickedHandlerNT ochHandler)
		{
			if (null == ceEvent)
				return new ClickedEventNT(ochHandler);
			ceEvent.AddSubscriber(ochHandler);
			return ceEvent;
		}


		public static ClickedEventNT operator -(ClickedEventNT ceEvent, OnClickedHandlerNT ochHandler)
		{
			// Subtracting from a null wrapper gives null back, so a removal never creates a
			// wrapper.
			if (null == ceEvent)
				return null;
			ceEvent.RemoveSubscriber(ochHandler);
			return ceEvent;
		}


		public void AddSubscriber(OnClickedHandlerNT ochHandler)
		{
			m_Handler += ochHandler;
		}


		public void RemoveSubscriber(OnClickedHandlerNT ochHandler)
		{
			if (null != m_Handler)
				m_Handler -= ochHandler;
		}


		// Notify Subscribers.
		public void Fire(object Sender, Point Location, bool LongClick)
		{
			if (null != m_Handler)
				m_Handler(Sender, Location, LongClick);
		}
	}
}
