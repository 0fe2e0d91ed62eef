/*
 * Tests the global PerformanceAnalyzer, which collects named time points, and the
 * PerformanceStatistics built from their intervals. The analyzer is static, so the test switches
 * it on and always switches it and delta logging off again, keeping other tests unaffected.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class PerformanceAnalyzerTests
    {
        [Fact]
        public void PerformancePointsGiveStatisticsAndText()
        {
            PerformanceAnalyzer.Enabled = true;
            try
            {
                PerformanceAnalyzer.LogPerformancePoint("connect");
                Thread.Sleep(20);
                PerformanceAnalyzer.LogPerformancePoint("load");
                Thread.Sleep(20);
                PerformanceAnalyzer.LogPerformancePoint("run");

                PerformanceStatistics statistics = PerformanceAnalyzer.GetStatistics();
                // Each of the two sleeps is 20 ms, so the spread between the shortest and longest
                // measured times should reach at least 35 ms, allowing for timer coarseness.
                Assert.True(statistics.GetMaximum() - statistics.GetMinimum() >= TimeSpan.FromMilliseconds(35));
                Assert.True(statistics.GetMinimum() < statistics.GetMedian() && statistics.GetMedian() < statistics.GetMaximum());

                PerformanceAnalyzer.LogDelta = true;
                string[] lines = PerformanceAnalyzer.WriteToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // Three points give three lines plus a Total line, once empty lines are removed.
                Assert.Equal(4, lines.Length);
                // With LogDelta set, the first point shows a zero delta; the fraction follows a
                // colon and has seven digits.
                Assert.Equal("00:00:00:0000000\tconnect", lines[0]);
                Assert.EndsWith("\trun", lines[2]);
                Assert.StartsWith("Total: 00:00:00.0", lines[3]);
                // The first WriteToString must have consumed the points, because a second call
                // shows only a zero total.
                Assert.Equal("Total: 00:00:00", PerformanceAnalyzer.WriteToString().Trim());
            }
            finally
            {
                // This runs even when an assertion fails, so that later tests find the analyzer
                // switched off.
                PerformanceAnalyzer.LogDelta = false;
                PerformanceAnalyzer.Enabled = false;
            }
        }

        [Fact]
        public void StatisticsOfKnownValues()
        {
            var statistics = new PerformanceStatistics(new[] { 4, 1, 3, 2 }.Select(ms => TimeSpan.FromMilliseconds(ms)));
            // Sorted, the values are 1, 2, 3 and 4 ms. The median is the mean of 2 and 3, which is
            // 2.5 ms, or 25000 ticks; the average is 10 / 4 = 2.5 ms.
            Assert.Equal(TimeSpan.FromTicks(25000), statistics.GetMedian());
            Assert.Equal(TimeSpan.FromTicks(25000), statistics.GetAverage());
            Assert.Equal(TimeSpan.FromMilliseconds(1), statistics.GetMinimum());
            Assert.Equal(TimeSpan.FromMilliseconds(4), statistics.GetMaximum());
            Assert.Throws<ArgumentNullException>(() => new PerformanceStatistics(null));
        }
    }
}
