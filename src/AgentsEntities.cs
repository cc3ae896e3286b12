/*
 * EF Core context over PostgreSQL that exposes agents, agent types and product sales. Each time a
 * context is configured, it reads the connection string named AgentsEntities from the application
 * configuration.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace ExamTry
{
    public class AgentsEntities : DbContext
    {
        public DbSet<Agent> Agent { get; set; }
        public DbSet<AgentType> AgentType { get; set; }
        public DbSet<ProductSale> ProductSale { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["AgentsEntities"].ConnectionString);
        }
    }
}
