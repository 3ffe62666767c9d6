/*
 * Plain data objects passed between the services and the store, which Dapper fills by matching
 * property names to result columns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuavoVio.Synergi.Common.Competitor;

public enum ErrorCode { OperationSucceeded, InvalidUserAndPassword, UserNotExist, UnknownError }

/// <summary>
/// Only Status carries DataMember, so it alone is serialized in responses.
/// </summary>
[DataContract]
public class ResponseObject { public ResponseObject(ErrorCode status) => Status = status; [DataMember] public ErrorCode Status { get; set; } }

public class Source { public int SourceId { get; set; } public string SourceName { get; set; } public bool IsActive { get; set; } }

public class SourceDomain { public int SourceDomainId { get; set; } public int SourceId { get; set; } public string SourceDomainName { get; set; } }

public class DomainCurrency { public int SourceDomainId { get; set; } public string CurrencyCode { get; set; } public bool IsAvailable { get; set; } }

/// <summary>
/// A null SiteId marks an unmapped property, which ListProperty skips when loadMappedOnly is set.
/// Competitors stays null unless competitors are requested.
/// </summary>
public class Property { public int PropertyId { get; set; } public string PropertyName { get; set; } public int? SiteId { get; set; } public List<PropertyCompetitor> Competitors { get; set; } }

public class PropertyCompetitor { public int PropertyId { get; set; } public int CompetitorId { get; set; } }

public class PropertySourceDomain { public int PropertySourceDomainId { get; set; } public int PropertyId { get; set; } public int SourceDomainId { get; set; } public string CurrencyCode { get; set; } public string Params { get; set; } }

public class RoomRate { public int PropertySourceDomainId { get; set; } public DateTime StayDate { get; set; } public decimal Rate { get; set; } public DateTime CollectedDate { get; set; } }

/// <summary>
/// Adds the owning property and the earlier rate. A null PreviousRate counts as a change in
/// ListChangedCompetitorRate.
/// </summary>
public class CompetitorRate : RoomRate { public int PropertyId { get; set; } public string PropertyName { get; set; } public decimal? PreviousRate { get; set; } }
