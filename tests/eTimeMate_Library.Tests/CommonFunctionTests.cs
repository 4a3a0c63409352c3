/*
 * Checks CommonFunction's date differences against spans worked out by hand, and checks that
 * Decrypt undoes Encrypt. The assembly attribute makes xUnit run the test classes one at a time,
 * because the other classes rebuild the database for each test and find new rows by last id.
 */
using System;
using eTimeMate_Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eTimeMate_Library.Tests
{
    public class CommonFunctionTests
    {
        [Fact]
        public void DateDifferencesAndEncryptionRoundTrip()
        {
            Assert.Equal(90, CommonFunction.DateDiff(DateInterval.Minute, "2024-02-01 09:00", "2024-02-01 10:30"));
            Assert.Equal(1.5, CommonFunction.DateDiff(DateInterval.Day, new DateTime(2024, 2, 1), new DateTime(2024, 2, 2, 12, 0, 0)));
            // DateDiff counts a month as 28 days, ExcatDateDiff and the string forms as 30.
            Assert.Equal(2, CommonFunction.DateDiff(DateInterval.Month, new DateTime(2024, 1, 1), new DateTime(2024, 2, 26)));
            // In 2024, the 1st of January to the 1st of March spans 31 + 29 = 60 days, which is 2
            // months of 30; the DateDiff case above spans 56 days, which is 2 months of 28.
            Assert.Equal(2, CommonFunction.ExcatDateDiff(DateInterval.Month, new DateTime(2024, 1, 1), new DateTime(2024, 3, 1)));
            // The end comes before the start, so the count is negative.
            Assert.Equal(-45, CommonFunction.DateDiff_int(DateInterval.Minute, "2024-02-01 10:00", "2024-02-01 09:15"));
            Assert.Equal(36000, CommonFunction.DateDiff_int(DateInterval.Second, "2024-02-01 00:00", "2024-02-01 10:00"));

            string stored = CommonFunction.Encrypt("admin@123");
            Assert.NotEqual("admin@123", stored);
            Assert.Equal("admin@123", CommonFunction.Decrypt(stored));
            // A query string turns '+' into a space; Decrypt turns it back.
            Assert.Equal("admin@123", CommonFunction.Decrypt(stored.Replace("+", " ")));
            Assert.Equal("", CommonFunction.Decrypt("  "));
        }
    }
}
