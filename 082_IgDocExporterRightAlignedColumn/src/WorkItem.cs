using System;

/// <summary>
/// One grid row: hours a person worked on a project.
/// </summary>
public class WorkItem
{
    public String ProjectId { get; set; }
    public String Name { get; set; }
    public Decimal Hours { get; set; }
}
