// Stand-in for the Industry Model's ClassicDigitize: the digitize service that reports each picked point, which a handler may refuse.
using System;
using System.ComponentModel;
using Autodesk.Map.IM.Map.MapServices.DigitizeService;

namespace Autodesk.Map.IM.MapConnector.ClassicDigitizeService
{

    public class ClassicDigitize : IDigitizeService
    {
        public ClassicDigitize(Autodesk.Map.IM.Forms.Application application)
        {
            Application = application;
        }

        public Autodesk.Map.IM.Forms.Application Application { get; }

        public event EventHandler<AfterGetPointCancelEventArgs> AfterGetPoint;

        /// <summary>Hands a picked point to the handlers; answers whether it was accepted.</summary>
        public bool GetPoint(double x, double y)
        {
            var e = new AfterGetPointCancelEventArgs(new Autodesk.Map.IM.Graphic.Point(x, y));
            AfterGetPoint?.Invoke(this, e);
            return !e.Cancel;
        }

        public class AfterGetPointCancelEventArgs : CancelEventArgs
        {
            public AfterGetPointCancelEventArgs(Autodesk.Map.IM.Graphic.Point point)
            {
                Point = point;
            }

            public Autodesk.Map.IM.Graphic.Point Point { get; }

            /// <summary>The point picked (as Point).</summary>
            public Autodesk.Map.IM.Graphic.Point GetPoint => Point;

            /// <summary>The message the user sees when a handler refuses the point.</summary>
            public string Message { get; set; }
        }
    }
}
