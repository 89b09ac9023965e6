/*
 * EF Core context over alarm settings, clients, batch records and their material details. Its save
 * override stamps audit times on any tracked entity that declares a matching property, so entities
 * need no shared base class for this. The services call the parameterless SaveChangesAsync, which
 * EF Core routes into this overload.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    public class AsphaltMixingStationDbContext : DbContext
    {
        public DbSet<AsphaltMixingStationAlarmSetting> AlarmSettings { get; set; }
        public DbSet<AsphaltMixingStationClient> Clients { get; set; }
        public DbSet<AsphaltMixingStationRecord> Records { get; set; }
        public DbSet<AsphaltMixingStationDetail> Details { get; set; }

        public AsphaltMixingStationDbContext(DbContextOptions<AsphaltMixingStationDbContext> options) : base(options)
        {
        }

        /// <summary>
        /// Sets CreationTime on added and LastModificationTime on changed entities that have them.
        /// </summary>
        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
        {
            // Runs before the base save so that the stamped times are written in the same
            // statement batch.
            foreach (var entry in ChangeTracker.Entries())
            {
                var name = entry.State switch
                {
                    EntityState.Added => "CreationTime",
                    EntityState.Modified => "LastModificationTime",
                    _ => null
                };
                // Entities without the column are skipped. AsphaltMixingStationDetail, for
                // example, has neither property and is left untouched.
                if (name != null && entry.Metadata.FindProperty(name) != null)
                {
                    // Local server time, not UTC.
                    entry.Property(name).CurrentValue = DateTime.Now;
                }
            }
            return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }
    }
}
