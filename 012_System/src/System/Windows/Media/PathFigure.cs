namespace System.Windows.Media
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Media.Animation;
    using X11;
    
    public sealed class PathFigure : 
        Animatable,
        IFormattable,
        X11.IPathFigure
    {
        
        /// <summary>
        /// The X11 figure is the backing store for StartPoint and Segments, reached through the
        /// metadata callbacks.
        /// </summary>
        private X11PathFigure _underlayingPathFigure;
        
        public string Name = "";
        
        /// <summary>
        /// Identifies the PathFigure.IsClosed dependency property.
        /// </summary>
        public static readonly DependencyProperty IsClosedProperty;
        
        /// <summary>
        /// Identifies the PathFigure.IsFilled dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFilledProperty;
        
        /// <summary>
        /// Identifies the PathFigure.Segments dependency property.
        /// </summary>
        public static readonly DependencyProperty SegmentsProperty;
        
        /// <summary>
        /// Identifies the PathFigure.StartPoint dependency property.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PathFigure"/> class.
        /// </summary>
        public PathFigure()
        {
            _underlayingPathFigure = new X11PathFigure();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PathFigure"/> class.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="segments">Segments.</param>
        /// <param name="closed">Closed.</param>
        public PathFigure(Point start, IEnumerable<IPathSegment> segments, bool closed)
        {
            // The segments passed in are handed to the X11 figure directly, while StartPoint and
            // IsClosed go through SetValue afterwards.
            _underlayingPathFigure = new X11PathFigure(segments);
            this.SetValue(StartPointProperty, start);
            this.SetValue(IsClosedProperty, closed);
        }
        
        static PathFigure()
        {
            FrameworkPropertyMetadata isClosedPropertyMetadata = new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender);
            IsClosedProperty = System.Windows.DependencyProperty.Register(
                "IsClosed",
                typeof(bool),
                typeof(PathFigure),
                isClosedPropertyMetadata);
            
            FrameworkPropertyMetadata isFilledPropertyMetadata = new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender);
            IsFilledProperty = System.Windows.DependencyProperty.Register(
                "IsFilled",
                typeof(bool),
                typeof(PathFigure),
                isFilledPropertyMetadata);
            
            // The getter and setter delegates route this property to the X11 figure rather than to
            // local storage. The shared default collection instance is created once here, for
            // every figure.
            XrwObjectPropertyMetadata segmentsPropertyMetadata = new XrwObjectPropertyMetadata(new PathSegmentCollection(), FrameworkPropertyMetadataOptions.AffectsRender, GetSegments, SetSegments);
            SegmentsProperty = System.Windows.DependencyProperty.Register(
                "Segment",
                typeof(IPathSegmentsCollection),
                typeof(PathFigure),
                segmentsPropertyMetadata);
            
            XrwObjectPropertyMetadata startPointPropertyMetadata = new XrwObjectPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsRender, GetStartPoint, SetStartPoint);
            StartPointProperty = System.Windows.DependencyProperty.Register(
                "StartPoint",
                typeof(Point),
                typeof(PathFigure),
                startPointPropertyMetadata);
        }
        
        /// <summary>
        /// Gets the path figure's collection of path segments that define its contour. This is a dependency property.
        /// </summary>
        /// <value>
        /// A collection of <see cref="PathSegment"/> objects that define the figure's contour.
        /// </value>
        public static object GetSegments(DependencyObject d)
        {
            // The get and set callbacks below accept only a PathFigure, and any other
            // DependencyObject throws ArgumentException.
            PathFigure pathFigure = d as PathFigure;
            if (pathFigure == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'PathFigure'.");
            }
            
            return pathFigure._underlayingPathFigure.Segments;
        }
        
        /// <summary>
        /// Sets the path figure's collection of path segments that define its contour. This is a dependency property.
        /// </summary>
        /// <value>
        /// A collection of <see cref="PathSegment"/> objects that define the figure's contour.
        /// </value>
        public static void SetSegments(DependencyObject d, object value)
        {
            PathFigure pathFigure = d as PathFigure;
            if (pathFigure == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'PathFigure'.");
            }
            
            pathFigure._underlayingPathFigure.Segments = ((IPathSegmentsCollection)(value));
        }
        
        /// <summary>
        /// Gets the point where the geometric shape begins. This is a dependency property.
        /// </summary>
        /// <value>
        /// The starting point of the geometric figure. The default is (0,0)..
        /// </value>
        public static object GetStartPoint(DependencyObject d)
        {
            PathFigure pathFigure = d as PathFigure;
            if (pathFigure == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'PathFigure'.");
            }
            
            return pathFigure._underlayingPathFigure.Start;
        }
        
        /// <summary>
        /// Sets the point where the geometric shape begins. This is a dependency property.
        /// </summary>
        /// <value>
        /// The starting point of the geometric figure. The default is (0,0)..
        /// </value>
        public static void SetStartPoint(DependencyObject d, object value)
        {
            PathFigure pathFigure = d as PathFigure;
            if (pathFigure == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'PathFigure'.");
            }
            
            pathFigure._underlayingPathFigure.Start = ((Point)(value));
        }
        
        /// <summary>
        /// Gets or sets the point where the geometric shape begins. This is a dependency property.
        /// </summary>
        /// <value>
        /// The starting point of the geometric figure. The default is (0,0)..
        /// </value>
        public Point Start
        {
            get
            {
                return ((Point)(this.GetValue(StartPointProperty)));
            }
            set
            {
                this.SetValue(StartPointProperty, value);
            }
        }
        
        /// <summary>
        /// Gets a value that indicates whether the figure's contour is closed. This is a dependency property.
        /// </summary>
        /// <value>
        /// If the <see cref="PathFigure"/> should automatically connect the last point with the first to complete the contour; otherwise, <c>false</c>.
        /// </value>
        public bool IsClosed
        {
            get
            {
                return ((bool)(this.GetValue(IsClosedProperty)));
            }
            set
            {
                this.SetValue(IsClosedProperty, value);
            }
        }
        
        /// <summary>
        /// Gets a value that indicates whether the figure is filled. This is a dependency property.
        /// </summary>
        /// <value>
        /// If the <see cref="PathFigure"/> is filled with the <see cref="Brush"/> or a color; otherwise, <c>false</c>.
        /// </value>
        public bool IsFilled
        {
            get
            {
                return ((bool)(this.GetValue(IsFilledProperty)));
            }
            set
            {
                this.SetValue(IsFilledProperty, value);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="PathSegmentsCollection"/> that defines the figure's contour. This is a dependency property.
        /// </summary>
        /// <value>
        /// The collection of path segments that describes the figure's contour.
        /// </value>
        public IPathSegmentsCollection Segments
        {
            get
            {
                return ((IPathSegmentsCollection)(this.GetValue(SegmentsProperty)));
            }
            set
            {
                this.SetValue(SegmentsProperty, value);
            }
        }
        
        /// <summary>
        /// Gets the point where the geometric shape begins. This is a dependency property.
        /// </summary>
        /// <value>
        /// The starting point of the geometric figure. The default is (0,0)..
        /// </value>
        public Point StartPoint
        {
            get
            {
                return ((Point)(this.GetValue(StartPointProperty)));
            }
            set
            {
                this.SetValue(StartPointProperty, value);
            }
        }
        
        /// <summary>
        /// Parses the text that ToString produces. It returns false if any part fails, but it still
        /// keeps going through the remaining parts, so the number of segments gained can be smaller
        /// than the number of tags.
        /// </summary>
        public static bool TryParse(string strPathFigure, out PathFigure pathFigure)
        {
            pathFigure = null;
            if (string.IsNullOrEmpty(strPathFigure))
            {
                return false;
            }
            
            // Strips the "System.Windows.Media.PathFigure:{...}" wrapper that ToString writes, so
            // the inner text can be read. Input without that prefix is parsed as the bare inner
            // text.
            if (strPathFigure.StartsWith(typeof(PathFigure).FullName + ":"))
            {
                strPathFigure = strPathFigure.Replace(typeof(PathFigure).FullName + ":{", "").Trim();
                int index = strPathFigure.LastIndexOf("}");
                // The closing brace is cut only if it is found past the first character. A string
                // without '}' keeps its tail unchanged.
                if (index > 0 && index <= strPathFigure.Length - 1)
                {
                    strPathFigure = strPathFigure.Substring(0, index).Trim();
                }
            }
            
            // Empty path
            if (!string.IsNullOrEmpty(strPathFigure) && strPathFigure.Equals("Empty"))
            {
                pathFigure = new PathFigure();
                return true;
            }
            
            bool tmpParsed = true;
            // The figure is built incrementally. On a false return it is still handed back,
            // holding every segment parsed so far.
            pathFigure = new PathFigure();
            // Each known tag gets a leading '°' so the split below can cut the text at the tag.
            // StartPoint is marked only on its first occurrence, while every segment tag is marked
            // wherever it appears.
            strPathFigure = strPathFigure.ReplaceFirst("StartPoint:", "°StartPoint:").Trim();
            strPathFigure = strPathFigure.Replace(typeof(ArcSegment).FullName + ":", "°" + typeof(ArcSegment).FullName + ":").Trim();
            strPathFigure = strPathFigure.Replace(typeof(BezierSegment).FullName + ":", "°" + typeof(BezierSegment).FullName + ":").Trim();
            strPathFigure = strPathFigure.Replace(typeof(LineSegment).FullName + ":", "°" + typeof(LineSegment).FullName + ":").Trim();
            strPathFigure = strPathFigure.Replace(typeof(PolyLineSegment).FullName + ":", "°" + typeof(PolyLineSegment).FullName + ":").Trim();
            strPathFigure = strPathFigure.Replace(typeof(QuadraticBezierSegment).FullName + ":", "°" + typeof(QuadraticBezierSegment).FullName + ":").Trim();

            // Splitting on the marker yields one part per "StartPoint:" or segment tag, and the
            // tag stays at the head of its part. Text before the first tag, or between tags,
            // becomes a part of its own and is logged as unparsable.
            string[] parts = strPathFigure.Split('°');
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].StartsWith("StartPoint:"))
                {
                    parts[i] = parts[i].Replace("StartPoint:{", "").Trim();
                    int index = parts[i].LastIndexOf("}");
                    if (index > 0 && index <= parts[i].Length - 1)
                    {
                        parts[i] = parts[i].Substring(0, index).Trim();
                    }

                    PointConverter pc = new PointConverter();
                    // Malformed coordinates make TryParse return false. If StartPoint appears
                    // twice, only the first is marked, and the second is left inside the
                    // neighbouring part.
                    try
                    {
                        pathFigure.StartPoint = (Point)pc.ConvertFrom(parts[i]);
                    }
                    catch (Exception)
                    {
                        tmpParsed = false;
                    }
                    continue;
                }
                
                if (parts[i].StartsWith(typeof(ArcSegment).FullName + ":"))
                {
                    // An arc segment aborts the whole parse with an exception instead of returning
                    // false.
                    throw new NotImplementedException("Unable to process System.Windows.Media.ArcSegment.");
                }
                
                if (parts[i].StartsWith(typeof(BezierSegment).FullName + ":"))
                {
                    BezierSegment bezierSegment;
                    if (!BezierSegment.TryParse(parts[i], out bezierSegment))
                    {
                        tmpParsed = false;
                        continue;
                    }
                    pathFigure.Segments.Add(bezierSegment);
                    continue;
                }
                
                if (parts[i].StartsWith(typeof(LineSegment).FullName + ":"))
                {
                    LineSegment lineSegment;
                    if (!LineSegment.TryParse(parts[i], out lineSegment))
                    {
                        tmpParsed = false;
                        continue; 
                    }
                    pathFigure.Segments.Add(lineSegment);                    
                    continue;
                }
                
                if (parts[i].StartsWith(typeof(PolyLineSegment).FullName + ":"))
                {
                    // Polyline parts are accepted but dropped, so they add no segment and do not
                    // set the result to false.
                    continue;
                }
                
                if (parts[i].StartsWith(typeof(QuadraticBezierSegment).FullName + ":"))
                {
                    QuadraticBezierSegment quadraticBezierSegment;
                    if (!QuadraticBezierSegment.TryParse(parts[i], out quadraticBezierSegment))
                    {
                        tmpParsed = false;
                        continue; 
                    }
                    pathFigure.Segments.Add(quadraticBezierSegment);
                    continue;
                }
                
                // Ignore empty entries
                if (string.IsNullOrEmpty(parts[i]))
                {
                    continue;
                }
                
                SimpleLog.LogLine(TraceEventType.Warning, typeof(PathFigure).Name + "::TryParse () Unable to parse tag '" + parts[i].ReplaceCurlyBrackets() + "'.");
                tmpParsed = false;
                continue;
            }
            return tmpParsed;
        }
        
        public override string ToString()
        {
            return ToString(null, null);
        }
        
        public string ToString(System.IFormatProvider provider)
        {
            return ToString(null, provider);
        }
        
        public string ToString(string format, System.IFormatProvider provider)
        {
            if (string.IsNullOrEmpty(format))
            {
                // The default format wraps the data as "TypeName:{data}". The doubled braces are
                // literal braces for string.Format.
                format = "{0}:{{{1}}}";
            }
            
            int i;
            
            IPathSegmentsCollection segments = Segments;

            // Empty path
            if (segments.Count == 0)
            {
                return string.Format(provider, format, this.GetType().FullName, "Empty");
            }
            
            // Format the parts
            string data = "StartPoint:{" + StartPoint.ToString() + "}";
            for (i = 0; i < segments.Count; i++)
            {
                IPathSegment pathSegment = segments[i];
                // Segments are joined by single spaces, and TryParse separates them again by their
                // full type-name tags, not by the spaces.
                data += " " + pathSegment.ToString(provider);
            }
            return string.Format(provider, format, this.GetType().FullName, data);
        }
    }
}
