/*
 * A scraped lead, the URL of a page still to visit, and an empty log record.
 */
namespace Obsalin;

public class Lead
{
    public string Url { get; set; }

    public string Name { get; set; }

    public string Phone { get; set; }
}

public class LeadTarget
{
    public string Url { get; set; }
}

public class Log
{
}
