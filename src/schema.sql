create table if not exists Source (SourceId integer primary key, SourceName text, IsActive bit);
create table if not exists SourceDomain (SourceDomainId integer primary key, SourceId int, SourceDomainName text);
create table if not exists DomainCurrency (SourceDomainId int, CurrencyCode text, IsAvailable bit);
create table if not exists Property (PropertyId integer primary key, PropertyName text, SiteId int);
create table if not exists PropertyCompetitor (PropertyId int, CompetitorId int);
create table if not exists PropertySourceDomain (PropertySourceDomainId integer primary key, PropertyId int, SourceDomainId int, CurrencyCode text, Params text);
create table if not exists RoomRate (PropertySourceDomainId int, StayDate datetime, Rate decimal, CollectedDate datetime, primary key (PropertySourceDomainId, StayDate));
create table if not exists RoomRateHistory (PropertySourceDomainId int, StayDate datetime, Rate decimal, CollectedDate datetime, unique (PropertySourceDomainId, StayDate, CollectedDate));
create view if not exists SiteDomain as select * from PropertySourceDomain join Property using (PropertyId) join SourceDomain using (SourceDomainId) join Source using (SourceId);
create view if not exists CompetitorRate as select *, (select Rate from RoomRateHistory h where h.PropertySourceDomainId = r.PropertySourceDomainId and h.StayDate = r.StayDate order by CollectedDate desc limit 1) PreviousRate
from RoomRate r join SiteDomain using (PropertySourceDomainId);
