/*
 * Entity Framework context exposing one DbSet per table, created and disposed separately by each
 * controller.
 */
namespace mypharmacy.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class pharmacydatabaseEntities7 : DbContext
    {
        /// <summary>
        /// Reads its connection string, including the model mapping, from the config entry of the
        /// same name.
        /// </summary>
        public pharmacydatabaseEntities7()
            : base("name=pharmacydatabaseEntities7")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building a model, so the context works only with
            // the mapped model named in that connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<consumer> consumers { get; set; }
        public virtual DbSet<healthcare> healthcares { get; set; }
        public virtual DbSet<medicine> medicines { get; set; }
        public virtual DbSet<oder> oders { get; set; }
        public virtual DbSet<surgical> surgicals { get; set; }
        public virtual DbSet<user> users { get; set; }
    }
}
