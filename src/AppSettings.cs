/*
 * Options of one session, saved with it as JSON: login, phone handling, the lower and upper wait
 * bounds for each step, and the blocked URLs; a new instance carries the defaults below.
 */
namespace Obsalin;

public class AppSettings
{
    public string Username { get; set; }

    // RSA-encrypted with StringHelper.EncryptRSA, never plain text.
    public string Password { get; set; }

    public string PhoneFormat { get; set; }

    /// <summary>
    /// Space-separated phone prefixes, such as "70 73" in the tests.
    /// </summary>
    public string FilterPhoneInitial { get; set; }

    public bool IsSaveOnlyHasPhone { get; set; }

    // Intervals in seconds.
    public int IntervalListMin { get; set; } = 5;

    public int IntervalListMax { get; set; } = 15;

    public int IntervalNextPageMin { get; set; } = 7;

    public int IntervalNextPageMax { get; set; } = 20;

    public int IntervalDetailMin { get; set; } = 35;

    public int IntervalDetailMax { get; set; } = 45;

    // Blocked URLs, "^^"-separated, with * wildcards.
    public string FilterUrls { get; set; }
}
