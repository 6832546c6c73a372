/*
 * Tracks one horizontal tilt value from the accelerometer and smooths it once per game tick. Each
 * sensor reading overwrites the raw value, with the axis chosen by the canvas layout. setParam
 * picks the mode and filter strength and resets the state to the neutral point. tick then blends
 * the raw value into the filtered value.
 */
using System;
using JTCore;

using Microsoft.Devices.Sensors;

namespace JTAppBase
{
    public class JTAccelerometerHelper : JTObject
    {
        public const int ACCELEROMETER_TYPE_NONE = 0;
        public const int ACCELEROMETER_TYPE_H_VALUE = 1;
        public const int ACCELEROMETER_TYPE_HV_ANGLES = 2;

        protected JTAppContext appContext_;
        private Accelerometer accelerometer_;
        private int type_;
        private float rawAccX_;
        private float filteredAccX_;
        private float lpff_;

        public JTAccelerometerHelper(JTAppContext appContext)
            : base()
        {
            appContext_ = appContext;
        }

        public virtual float getAccelerationH() {
            // This returns 0 right after setParam, because both values are reset to the neutral
            // point there.
            return filteredAccX_ - appCore.getAccelerometerNeutralH();
        }

        private AppCoreBase appCore{
            get {return appContext_.appCore;} 
        }
        internal void start() {
            accelerometer_ = new Accelerometer();
            accelerometer_.ReadingChanged += new EventHandler<AccelerometerReadingEventArgs>(onReadingChanged);
            accelerometer_.Start();
        }
        private void onReadingChanged(object sender, AccelerometerReadingEventArgs e) {
            switch (appCore.canvasLayout)
            {
                case JTAppConstant.CANVAS_LAYOUT_PORTRAIT: rawAccX_ = (float)e.X; break;
                // In landscape the negated Y axis stands in for X. Any other layout leaves the raw
                // value unchanged.
                case JTAppConstant.CANVAS_LAYOUT_LANDSCAPE: rawAccX_ = (float)-e.Y; break;
            }
        }

        public void setParam(float tickInterval, int type, float lpfpower) {
            type_ = type;
            if (type_ == ACCELEROMETER_TYPE_NONE) return;
            rawAccX_ = filteredAccX_ = appCore.getAccelerometerNeutralH();
            double p = Math.Pow(10, lpfpower);
            // This is the share of the raw value taken on each tick. It keeps the old value's
            // weight at 10^lpfpower after one second of ticks, whatever the tick length: lpfpower
            // -1 with 100 ms ticks gives 1 - 0.1^0.1, about 0.21.
            lpff_ = (float)(1 - Math.Pow(p, tickInterval / 1000.0));
            appContext_.logD("lpff: " + lpff_);
        }

        public void tick() {
            // The type defaults to NONE, so tick does nothing until setParam has run with another
            // type.
            if (type_ == ACCELEROMETER_TYPE_NONE) return;
            // Low pass filter
            filteredAccX_ = rawAccX_ * lpff_ + filteredAccX_ * (1 - lpff_);
        }
    }
}
