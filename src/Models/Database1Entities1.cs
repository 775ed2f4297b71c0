/*
 * Entity Framework context for the connection string Database1Entities1, with sets of ads, user-ad
 * links and users.
 */
namespace Virssa.Models
{
    using System.Data.Entity;

    public class Database1Entities1 : DbContext
    {
        public Database1Entities1()
            : base("name=Database1Entities1")
        {
        }

         public DbSet<ad> ads { get; set; }
         public DbSet<registerdAd> registerdAds { get; set; }
         public DbSet<registerdUser> registerdUsers { get; set; }
         protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here marks the model as database-first: its mapping comes from the
            // connection string's metadata, not code.
            throw new System.Data.Entity.Infrastructure.UnintentionalCodeFirstException();
        }
    }
}
