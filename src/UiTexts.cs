/*
 * Default English texts of the user interface, kept in a static Current instance that the forms
 * read when they translate themselves.
 */
namespace Obsalin;

/// <summary>
/// Each closed type such as BaseConfig&lt;UiTexts&gt; has its own static Current, built with new
/// T(). UiTexts.Current therefore starts with the defaults below until another instance is
/// assigned.
/// </summary>
public class BaseConfig<T> where T : new()
{
    public static T Current { get; set; } = new T();
}

public class UiTexts : BaseConfig<UiTexts>
{
    /// <summary>
    /// Each default holds only until Current is replaced, for example with texts read from a file.
    /// </summary>
    public string Start { get; set; } = "Start";
    public string Stop { get; set; } = "Stop";
    public string Saved { get; set; } = "The settings are saved.";
    public string Options { get; set; } = "Options";
    public string Filters { get; set; } = "Filters";
    public string Login { get; set; } = "Login";
    public string Username { get; set; } = "Username";
    public string Password { get; set; } = "Password";
    public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
    public string Interval { get; set; } = "Interval";
    public string GetList { get; set; } = "Get list";
    public string NextPage { get; set; } = "Next page";
    public string GetDetail { get; set; } = "Get detail";
    public string Seconds { get; set; } = "seconds";
    public string FilterBlockedUrls { get; set; } = "Blocked URLs (separated by ^^, * as wildcard)";
    public string ResetDefault { get; set; } = "Reset default";
    public string PhoneInitial { get; set; } = "Phone initials";
}
