/*
 * Turns raw mouse or stylus input on one control into a single gesture event: a click, a
 * tap-and-hold, or a left, right, up or down swipe. Install hooks the three mouse handlers.
 * MouseDown resets the stroke and starts the timer, MouseMove collects points while the stylus is
 * down, and MouseUp stops the timer and runs Recognize. Timing uses PDA.QueryPerformanceCounter
 * ticks. MaxTime converts between milliseconds and ticks using PDA.Frequency.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    public class GesturePlugin
    {
        public enum GestureEnum
        {
            gestLeft,
            gestRight,
            gestUp,
            gestDown,
            gestClick,
            gestTapAndHold
        };

        /// <summary>
        /// Set by Install; passed as the sender to m_delegate.
        /// </summary>
        private Control m_ctrl;
        private long m_timeStart;
        private long m_timeStop;
        /// <summary>
        /// All points of the current stroke, first one from MouseDown and last one from MouseUp;
        /// created in Install, so Install must run before any mouse event.
        /// </summary>
        private List<Point> m_points;
        private bool m_bStylusDown;
        private int m_nMinLength;
        private int tapAndHoldTime;
        private int m_nMaxOdchylenie;
        private long m_nMaxTime;
        /// <summary>
        /// Called directly from Recognize on every recognised gesture, so it must be assigned
        /// before the first MouseUp.
        /// </summary>
        public GestureDelegate m_delegate;

        public int MinLength
        {
            get { return m_nMinLength; }
            set { m_nMinLength = value; }
        }
        public int TabAndHoldTime
        {
           get { return tapAndHoldTime; }
           set { tapAndHoldTime = value; }
        }

        public int MaxOdchylenie
        {
            get { return m_nMaxOdchylenie; }
            set { m_nMaxOdchylenie = value; }
        }
        /// <summary>
        /// Exposed in milliseconds but stored in counter ticks, because Recognize compares it with
        /// a tick difference.
        /// </summary>
        public long MaxTime
        {
            get
            {
                return m_nMaxTime * 1000 / PDA.Frequency;
            }
            set
            {
                // Integer arithmetic, with Frequency/1000 taken first; e.g. Frequency 3,000,000
                // and value 1000 give 3,000 * 1000 = 3,000,000 ticks.
                m_nMaxTime = value * (PDA.Frequency / 1000); 
            }

        }
        public delegate void GestureDelegate(object sender, GestureEnum eGesture);

		public GesturePlugin()
		{
			MinLength = 20;
			MaxOdchylenie = 20;
            // Goes through the setter, so m_nMaxTime holds ticks, not 1000.
            MaxTime = 1000;
            tapAndHoldTime = 1000 * 1000 * 10;

        }

        public void Install(Control ctrl)
        {
			m_ctrl = ctrl;
            m_points = new List<Point>();
            ctrl.MouseDown += new MouseEventHandler(MouseDown);
            ctrl.MouseMove += new MouseEventHandler(MouseMove);
            ctrl.MouseUp += new MouseEventHandler(MouseUp);
        }

        /// <summary>
        /// Clearing first drops any points left from an earlier stroke before the new start point
        /// is added.
        /// </summary>
        public void MouseDown(object sender, MouseEventArgs e)
        {
            Clear();
			m_bStylusDown = true;
			PDA.QueryPerformanceCounter(ref m_timeStart);
            m_points.Add(new Point(e.X, e.Y));
        }
        public void MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bStylusDown)
            {
                m_points.Add(new Point(e.X, e.Y));
            }

        }

        public void MouseUp(object sender, MouseEventArgs e)
        {
            PDA.QueryPerformanceCounter(ref m_timeStop);
            m_points.Add(new Point(e.X, e.Y));
            m_bStylusDown = false;

			// Recognition runs only once the stroke is finished, after the stop time and final
			// point are recorded.
			Recognize();
        }

        private void Recognize()
        {
            // Elapsed time in counter ticks, not milliseconds.
            long czas = m_timeStop - m_timeStart;
            bool tap = true;
            // A stroke is a tap if every point stays within 15 px of the first point on both axes;
            // a single-point stroke is therefore always a tap.
            for (int i = 1; i < m_points.Count; i++)
            {
                if (Math.Abs(m_points[0].X - m_points[i].X) <= 15)
                {
                    if (Math.Abs(m_points[0].Y - m_points[i].Y) <= 15)
                    {
                        continue;
                    }
                }
                tap = false;
                break;
            }

            if(tap)
            {
                // Taps shorter than PDA.Frequency ticks count as clicks; anything longer counts as
                // tap-and-hold.
                m_delegate(m_ctrl, czas < PDA.Frequency ? GestureEnum.gestClick : GestureEnum.gestTapAndHold);
                return;
            }
			// Non-tap strokes slower than MaxTime produce no event at all.
			if (czas < m_nMaxTime)
			{
				bool bLeft = true;          // Lewo
				bool bRight = true;         // Prawo
				bool bUp = true;            // Góra
				bool bDown = true;          // Dół
                // A direction survives only if no step moves against it; Y grows downward, so up
                // means Y never increases.
                for (int i = 1; i < m_points.Count; i++)
                {
					// Sprawdzenie kierunku
					if (m_points[i-1].X < m_points[i].X)
						bLeft = false;
					if (m_points[i-1].X > m_points[i].X)
						bRight = false;
					if (m_points[i-1].Y < m_points[i].Y)
						bUp = false;
					if (m_points[i-1].Y > m_points[i].Y)
						bDown = false;
                }

                // Any point drifting more than MaxOdchylenie off the first point's row rules out
                // horizontal swipes, and off its column rules out vertical ones.
                for (int i = 1; i < m_points.Count; i++)
                {
                    // Takie samo y
                    if (Math.Abs(m_points[0].Y - m_points[i].Y) > m_nMaxOdchylenie)
                    {
                        bLeft = false;
                        bRight = false;
                    }
                    // Takie samo x
                    if (Math.Abs(m_points[0].X - m_points[i].X) > m_nMaxOdchylenie)
                    {
                        bUp = false;
                        bDown = false;
                    }
                }
                // Ostateczne sprawdzenie
                if (Math.Abs(m_points[0].X - m_points[m_points.Count-1].X) < m_nMinLength)
                {
                    bLeft = false;
                    bRight = false;
                }
				if (Math.Abs(m_points[0].Y - m_points[m_points.Count-1].Y) < m_nMinLength)
                {
                    bUp = false;
                    bDown = false;
                }
                // Exactly one flag must remain; e.g. (100,50),(80,52),(60,55): X only falls
                // (left), X span 40 rules out up/down, Y drift 5 keeps left, so gestLeft fires.
                if (bLeft && !bRight && !bUp && !bDown)
					m_delegate(m_ctrl, GestureEnum.gestLeft);
				if (!bLeft && bRight && !bUp && !bDown)
					m_delegate(m_ctrl, GestureEnum.gestRight);
				if (!bLeft && !bRight && bUp && !bDown)
					m_delegate(m_ctrl, GestureEnum.gestUp);
				if (!bLeft && !bRight && !bUp && bDown)
					m_delegate(m_ctrl, GestureEnum.gestDown);
			}
        }
        private void Clear()
        {
            m_points.Clear();
            m_bStylusDown = false;
        }
    }
}
