insert into Source values (1, 'S1', 1);
insert into SourceDomain values (1, 1, 's1.com'), (2, 1, 's1.fr');
insert into DomainCurrency values (1, 'USD', 1), (1, 'EUR', 0), (2, 'EUR', 1);
insert into Property values (1, 'A', 1), (2, 'B', 1), (3, 'C', null);
insert into PropertySourceDomain values (1, 1, 1, 'USD', null), (2, 2, 1, 'USD', null);
