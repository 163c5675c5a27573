/*
 * Draws a circular gauge centred on (ViewWidth/2, ViewHeight/2), so ViewWidth and ViewHeight must
 * be set by the caller; the view's measured size is not used. The gauge has a background bitmap in
 * a 200dp square, three gray reference rings, up to three coloured arcs and two lines of text.
 * Each arc's sweep in degrees comes straight from RValue, YValue or BValue. Properties are read on
 * every OnDraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace DalriNo
{
    internal class CyvenoPieView : View
    {
        private Paint BPaint;
        private Paint YPaint;
        private Paint RPaint;
        private Paint LPaint;
        private Paint SPaint;
        public string MainText { get; set; }
        public string SubText { get; set; }
        public int BValue { get; set; }
        public int YValue { get; set; }
        public int RValue { get; set; }

        public int ViewWidth { get; set; }
        public int ViewHeight { get; set; }

        private readonly ShapeDrawable _shape;

        /// <summary>
        /// Builds the stroke paints: 4dp for the three value colours, 2dp for the gray rings, and a
        /// 12dp translucent band drawn under each arc.
        /// </summary>
        public CyvenoPieView(Context context) : base(context)
        {

            BPaint = new Paint();
            BPaint.SetARGB(255, 23, 85, 165);
            BPaint.SetStyle(Paint.Style.Stroke);
            BPaint.StrokeWidth = dp2px(4);

            YPaint = new Paint();
            YPaint.SetARGB(255, 240, 133, 25);
            YPaint.SetStyle(Paint.Style.Stroke);
            YPaint.StrokeWidth = dp2px(4);

            RPaint = new Paint();
            RPaint.SetARGB(255, 230, 33, 41);
            RPaint.SetStyle(Paint.Style.Stroke);
            RPaint.StrokeWidth = dp2px(4);

            LPaint = new Paint();
            LPaint.SetARGB(255, 70, 70, 70);
            LPaint.SetStyle(Paint.Style.Stroke);
            LPaint.StrokeWidth = dp2px(2);

            SPaint = new Paint();
            SPaint.SetARGB(150, 45, 81, 89);
            SPaint.SetStyle(Paint.Style.Stroke);
            SPaint.StrokeWidth = dp2px(12);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The bitmap is decoded from resources on each draw and scaled into a 200dp square.
            // For example, with ViewWidth 1000px and density 2, dp2px(200) is 400, so the
            // destination spans x 300 to 700.
            Bitmap memowari = BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.OperationStateBK);
            canvas.DrawBitmap(memowari, new Android.Graphics.Rect(0, 0, memowari.Width, memowari.Height),
                            new Android.Graphics.Rect((ViewWidth - dp2px(200)) / 2, (ViewHeight - dp2px(200)) / 2, (ViewWidth + dp2px(200)) / 2, (ViewHeight + dp2px(200)) / 2), null);

            //灰色线――
            canvas.DrawCircle(ViewWidth / 2, ViewHeight / 2, dp2px(120), LPaint);
            // Ring radii are 120, 140 and 160dp, half the 240, 280 and 320dp arc squares below, so
            // each arc lies on one gray ring.
            canvas.DrawCircle(ViewWidth / 2, ViewHeight / 2, dp2px(140), LPaint);
            canvas.DrawCircle(ViewWidth / 2, ViewHeight / 2, dp2px(160), LPaint);
            //红色线――RValue
            if (RValue > 0)
            {
                // Android measures angles clockwise from 3 o'clock, so 270 starts at 12 o'clock,
                // and a value of 90 ends the arc at 3 o'clock. The band sweeps one extra degree,
                // so it shows past the arc's end. Non-positive values skip the arc.
                canvas.DrawArc(new RectF((ViewWidth - dp2px(240)) / 2, (ViewHeight - dp2px(240)) / 2, (ViewWidth + dp2px(240)) / 2, (ViewHeight + dp2px(240)) / 2), 270, RValue + 1, false, SPaint);
                canvas.DrawArc(new RectF((ViewWidth - dp2px(240)) / 2, (ViewHeight - dp2px(240)) / 2, (ViewWidth + dp2px(240)) / 2, (ViewHeight + dp2px(240)) / 2), 270, RValue, false, RPaint);
            }
            //黄色线――YValue
            if (YValue > 0)
            {
                // Yellow arc on the 140dp ring.
                canvas.DrawArc(new RectF((ViewWidth - dp2px(280)) / 2, (ViewHeight - dp2px(280)) / 2, (ViewWidth + dp2px(280)) / 2, (ViewHeight + dp2px(280)) / 2), 270, YValue + 1, false, SPaint);
                canvas.DrawArc(new RectF((ViewWidth - dp2px(280)) / 2, (ViewHeight - dp2px(280)) / 2, (ViewWidth + dp2px(280)) / 2, (ViewHeight + dp2px(280)) / 2), 270, YValue, false, YPaint);
            }
            //蓝色线――BValue
            if (BValue > 0)
            {
                // Blue arc on the 160dp ring.
                canvas.DrawArc(new RectF((ViewWidth - dp2px(320)) / 2, (ViewHeight - dp2px(320)) / 2, (ViewWidth + dp2px(320)) / 2, (ViewHeight + dp2px(320)) / 2), 270, BValue + 1, false, SPaint);
                canvas.DrawArc(new RectF((ViewWidth - dp2px(320)) / 2, (ViewHeight - dp2px(320)) / 2, (ViewWidth + dp2px(320)) / 2, (ViewHeight + dp2px(320)) / 2), 270, BValue, false, BPaint);
            }

            var rectF = new RectF();
            rectF.Left = 0;
            rectF.Top = 0;
            rectF.Right = 400;
            rectF.Bottom = 400;

            float textSizeDensity = Resources.DisplayMetrics.Density;
            //第一行文字（在中间偏上）开始
            Android.Graphics.Paint textPaint1 = new Android.Graphics.Paint(PaintFlags.AntiAlias);
            textPaint1.SetStyle(Android.Graphics.Paint.Style.Fill);
            textPaint1.Color = Android.Graphics.Color.White;
            // Density, not the scaled density, is used, so text ignores the user's font-size
            // setting.
            textPaint1.TextSize = 60 * textSizeDensity;
            textPaint1.TextAlign = Android.Graphics.Paint.Align.Center;//设置对齐方式

            var textX1 = ViewWidth / 2;
            // Ascent is negative and descent positive. With ascent -110 and descent 30 the sum is
            // -80, so the baseline sits 40px below centre and the glyphs look vertically centred.
            var descent1and2 = textPaint1.Descent() + textPaint1.Ascent();
            var textY1 = (int)((ViewHeight / 2) - descent1and2 / 2);
            //第一行文字结束

            canvas.DrawText(MainText, textX1, textY1, textPaint1);

            //第二行文字开始
            Android.Graphics.Paint textPaint2 = new Android.Graphics.Paint(PaintFlags.AntiAlias);
            textPaint2.SetStyle(Android.Graphics.Paint.Style.Fill);
            textPaint2.Color = Android.Graphics.Color.White;
            textPaint2.TextSize = 20 * textSizeDensity;
            textPaint2.TextAlign = Android.Graphics.Paint.Align.Center;

            var textX2 = ViewWidth / 2;
            // The second line's baseline is 35dp below the first.
            var textY2 = textY1 + dp2px(35);
            //第二行文字结束

            canvas.DrawText(SubText, textX2, textY2, textPaint2);
        }
        
        public int dp2px(int DpValue)
        {
            // Multiplies by display density, and the cast truncates: 3dp at density 1.5 gives 4.5,
            // returned as 4.
            int px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, Resources.DisplayMetrics);
            return px;
        }

        public float px2dp(float PxValue)
        {
            // The inverse of dp2px, dividing by density with no rounding.
            float dip = PxValue / Resources.DisplayMetrics.Density;
            return dip;
        }
    }
}
