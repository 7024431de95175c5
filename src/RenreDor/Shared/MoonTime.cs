/*
 * Works out the moon phase from the system clock by measuring the time elapsed since a fixed
 * reference full moon, modulo the lunation period. That elapsed time becomes a fraction of the
 * cycle in [0, 1), which is then binned into either quarter or eighth phases. The enum lists
 * phases in the order they follow a full moon, matching how the fraction grows.
 */
using System;

namespace RenreDor.Shared
{
    public static class MoonTime
    {
        public static readonly long KNOWN_UNIX_TIME_FULL_MOON = 1775121120;
        // [MS: 2551442900]
        public static readonly long LUNATION_PERIOD_MS = 2551442900;
        public enum MoonPhase
        {
            Full,
            WaningGibbous,
            ThirdQuarter,
            WaningCrescent,
            New,
            WaxingCrescent,
            FirstQuarter,
            WaxingGibbous,
        }

        public static long GetUnixTime() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Seconds are scaled to milliseconds before wrapping, and Mod keeps the result in [0,
        /// period) even for times before the reference. For example, one second before the
        /// reference gives period − 1000 ms.
        /// </summary>
        public static long MillisecondsSinceLastFullMoon(long unixTime) => Helpers.Mod((unixTime - KNOWN_UNIX_TIME_FULL_MOON) * 1000, LUNATION_PERIOD_MS);
        public static long MillisecondsSinceLastFullMoon() => MillisecondsSinceLastFullMoon(GetUnixTime());

        public static double AmountThroughLunationCycle() => AmountThroughLunationCycle(GetUnixTime());
        public static double AmountThroughLunationCycle(long unixTime) => (double)MillisecondsSinceLastFullMoon(unixTime) / (double)LUNATION_PERIOD_MS;

        public static MoonPhase CurrentPhase_RoundToQuarter() => CurrentPhase_RoundToQuarter(GetUnixTime());
        /// <summary>
        /// Bins are a quarter wide and centred on each quarter point, so fractions near 0 and near
        /// 1 both count as Full. For example, 0.4 fails the 0.125 and 0.375 checks and passes
        /// 0.625, giving New. Waning and waxing intermediate phases are never returned here.
        /// </summary>
        public static MoonPhase CurrentPhase_RoundToQuarter(long unixTime)
        {
            var amount = AmountThroughLunationCycle(unixTime);
            float thresh = 0.125f;

            if (amount < thresh) return MoonPhase.Full;
            if (amount < thresh + 0.25f) return MoonPhase.ThirdQuarter;
            if (amount < thresh + 0.5f) return MoonPhase.New;
            if (amount < thresh + 0.75f) return MoonPhase.FirstQuarter;
            if (amount < thresh + 1f) return MoonPhase.Full;

            return MoonPhase.Full;
        }

        public static MoonPhase CurrentPhase_RoundToEighth() => CurrentPhase_RoundToEighth(GetUnixTime());
        /// <summary>
        /// Bins are an eighth wide and centred on multiples of 0.125. For example, 0.2 fails the
        /// 0.0625 and 0.1875 checks and passes 0.3125, giving ThirdQuarter.
        /// </summary>
        public static MoonPhase CurrentPhase_RoundToEighth(long unixTime)
        {
            var amount = AmountThroughLunationCycle(unixTime);
            float thresh = 0.0625f;

            if (amount < thresh) return MoonPhase.Full;
            if (amount < thresh + 0.125f) return MoonPhase.WaningGibbous;
            if (amount < thresh + 0.25f) return MoonPhase.ThirdQuarter;
            if (amount < thresh + 0.375f) return MoonPhase.WaningCrescent;
            if (amount < thresh + 0.5f) return MoonPhase.New;
            if (amount < thresh + 0.625f) return MoonPhase.WaxingCrescent;
            if (amount < thresh + 0.75f) return MoonPhase.FirstQuarter;
            if (amount < thresh + 0.875f) return MoonPhase.WaxingGibbous;
            if (amount < thresh + 1f) return MoonPhase.Full;

            return MoonPhase.Full;
        }
    }
}
