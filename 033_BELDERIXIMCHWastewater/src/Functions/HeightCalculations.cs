/*
 * Converts between top elevation, bottom elevation and depth, with top equal to bottom plus depth.
 * Each calculation is reachable only through its interface. Each call stores its inputs and result
 * in instance fields, which the next call overwrites.
 */
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public class HeightCalculations : ICalculateTopValue, ICalculateBottomValue, ICalculateDepth
    {
        double topValue;
        double bottomValue;
        double depth;

        double ICalculateTopValue.Calculate(double bottomValue, double depth)
        {
            this.bottomValue = bottomValue;
            this.depth = depth;

            // Either input that EqualsZero reports as zero is rejected with DivideByZeroException,
            // the same guard as in the other two calculations.
            if (this.bottomValue.EqualsZero() || this.depth.EqualsZero())
                throw new DivideByZeroException();

            topValue = bottomValue + depth;
            return topValue;
        }

        double ICalculateBottomValue.Calculate(double topValue, double depth)
        {
            this.topValue = topValue;
            this.depth = depth;

            if (this.topValue.EqualsZero() || this.depth.EqualsZero())
                throw new DivideByZeroException();

            bottomValue = topValue - depth;
            return bottomValue;
        }

        double ICalculateDepth.Calculate(double topValue, double bottomValue)
        {
            this.topValue = topValue;
            this.bottomValue = bottomValue;

            if (this.topValue.EqualsZero() || this.bottomValue.EqualsZero())
                throw new DivideByZeroException();

            // A bottom above the top would give a negative depth and is rejected; equal nonzero
            // values give 0. Example: top 502.4, bottom 500.0 gives 2.4.
            if (this.bottomValue > topValue)
                throw new ArgumentException(Resources.HeightCalculationsTopValueIsSmallerThanBottomValueException);

            depth = topValue - bottomValue;
            return depth;
        }
    }
}
