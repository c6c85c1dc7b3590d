/*
 * Wraps an X11 move-to path segment and exposes its target point twice, as End and as Point, both
 * of which read and write the same underlying value. Each constructor stores an
 * X11MoveToPathSegment, which lets the private accessor cast without checks. ToString writes the
 * form "<full type name>:{End:{<point>}}" that TryParse reads back, while MarkupToken writes the
 * short "M <point>" path command.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using X11;
using System.Windows;

namespace System.Windows.Media
{
    /// <summary>
    /// Moves the current point of the parent <see cref="System.Windows.Media.PathFigure"/> object
    /// to the indicated destination point.
    /// </summary>
    public class MoveToSegment : PathSegment, IPathSegment, IMoveToPathSegment
    {
        #region Constructors

        public MoveToSegment()
        {
            // Starts at the origin (0, 0).
            this._underlayingSegment = new X11MoveToPathSegment(0, 0);
        }
        public MoveToSegment(X11PathSegment segment)
        {
            // Rejects null and any other segment type, so UnderlayingMoveToPathSegment never
            // yields null for a constructed instance.
            if (!(segment is X11MoveToPathSegment))
            {
                throw new ArgumentException("The 'segment' must be of type " + typeof(X11MoveToPathSegment).Name + ".");
            }
            this._underlayingSegment = segment;
        }
        public MoveToSegment(Point point)
        {
            this._underlayingSegment = new X11MoveToPathSegment(point);
        }

        #endregion Constructors

        /// <summary>
        /// Shares its value with Point; both go to the wrapped segment.
        /// </summary>
        public Point End
        {
            get
            {
                return this.UnderlayingMoveToPathSegment.Point;
            }
            set
            {
                this.UnderlayingMoveToPathSegment.Point = value;
            }
        }

        private X11MoveToPathSegment UnderlayingMoveToPathSegment
        {
            get
            {
                return this._underlayingSegment as X11MoveToPathSegment;
            }
        }

        public Point Point
        {
            get
            {
                return UnderlayingMoveToPathSegment.Point;
            }

            set
            {
                UnderlayingMoveToPathSegment.Point = value;
            }
        }

        public static bool TryParse(string strSegment, out MoveToSegment segment)
        {
            segment = null;
            if (string.IsNullOrEmpty(strSegment))
            {
                return false;
            }
            else
            {
                // The type prefix is optional. With it, "<type>:{End:{1,2}}" is cut down to
                // "End:{1,2}" by removing the prefix with its opening brace and then the last
                // closing brace; without it, the text is used as given.
                if (strSegment.StartsWith(typeof(MoveToSegment).FullName + ":"))
                {
                    strSegment = strSegment.Replace(typeof(MoveToSegment).FullName + ":{", "").Trim();
                    int lastCurlyBracket = strSegment.LastIndexOf("}");
                    if (lastCurlyBracket > 0 &&
                        lastCurlyBracket <= (strSegment.Length - 1))
                    {
                        strSegment = strSegment.Substring(0, lastCurlyBracket).Trim();
                    }
                }
                // "Empty" yields true while segment stays null.
                if (!string.IsNullOrEmpty(strSegment) &&
                    strSegment.Equals("Empty"))
                {
                    // This is an empty one
                    return true;
                }
                else
                {
                    bool allOk = true;
                    segment = new MoveToSegment();
                    // Inserting a '°' marker before the first "End:" lets the split isolate that
                    // tag, e.g. "End:{1,2}" splits into "" and "End:{1,2}", and the empty part is
                    // skipped below.
                    strSegment = strSegment.ReplaceFirst("End:", "°End:").Trim();
                    string[] strStackPanelInfoAsArr = strSegment.Split('°');
                    for (int i = 0; i < strStackPanelInfoAsArr.Length; i++)
                    {
                        if (strStackPanelInfoAsArr[i].StartsWith("End:"))
                        {
                            // synatx: "End:{<pointX>, <pointY>}"
                            strStackPanelInfoAsArr[i] = strStackPanelInfoAsArr[i].Replace("End:{", "").Trim();
                            // Drops the point's closing brace, leaving "1,2" for the converter.
                            int lastCurlyBracket = strStackPanelInfoAsArr[i].LastIndexOf("}");
                            if (lastCurlyBracket > 0 &&
                                lastCurlyBracket <= (strStackPanelInfoAsArr[i].Length - 1))
                            {
                                strStackPanelInfoAsArr[i] = strStackPanelInfoAsArr[i].Substring(0, lastCurlyBracket).Trim();
                            }
                            PointConverter pointConverter = new PointConverter();
                            // The point text goes through PointConverter; malformed numbers
                            // make TryParse return false.
                            try
                            {
                                segment.End = (Point)pointConverter.ConvertFrom(strStackPanelInfoAsArr[i]);
                            }
                            catch (Exception)
                            {
                                // The out value keeps the instance created above even when false
                                // is returned here.
                                return false;
                            }
                        }
                        else if(!string.IsNullOrEmpty(strStackPanelInfoAsArr[i]))
                        {
                            // Unexpected
                            SimpleLog.LogLine(Diagnostics.TraceEventType.Warning,
                                typeof(MoveToSegment).Name + "::TryParse () " +
                                "Unable to parse tag '" + strStackPanelInfoAsArr[i].ReplaceCurlyBrackets() + "'.");
                            // Unknown tags are logged and make the result false, but the loop goes
                            // on and segment is still handed out.
                            allOk = false;
                        }
                    }
                    return allOk;
                }
            }
        }

        #region Public methods

        /// <summary>
        /// The markup token is written as a move command with the point in invariant culture so the
        /// decimal separator does not depend on the locale.
        /// </summary>
        public override string MarkupToken()
        {
            return "M " + UnderlayingMoveToPathSegment.Point.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // A null format selects the default layout below, and a null provider is passed on to
            // string.Format.
            return ToString(null, null);
        }
        public override string ToString(IFormatProvider provider)
        {
            return ToString(null, provider);
        }
        public override string ToString(string format, IFormatProvider provider)
        {
            if (string.IsNullOrEmpty(format))
            {
                // Doubled braces are literal, so this yields "<type>:{End:{<point>}}", the form
                // TryParse expects; a caller's format receives the type name as {0} and the point
                // text as {1}.
                format = "{0}:{{End:{{{1}}}}}";
            }
            // The point is formatted with the same provider as the surrounding text.
            return string.Format(provider, format, this.GetType().FullName, UnderlayingMoveToPathSegment.Point.ToString(provider));
        }

        #endregion Public methods
    }
}
