/*
 * xUnit tests that write to the real database through the shared static context. They check
 * loading, the sales sum, saving of every field, editing and deletion. Results are read back
 * through a new AgentsEntities, whose change tracker starts empty, so the check sees what was
 * stored rather than objects held in memory.
 */
using ExamTry.Patterns;
using System.Linq;
using Xunit;

namespace ExamTry.Tests
{
    public class AgentDataTests
    {
        /// <summary>
        /// Saves the agent first so the database assigns its ID, then adds one sale per count with
        /// that ID and saves again. With no counts, the second save has nothing to write.
        /// </summary>
        private static Agent AddAgent(string title, params int[] sales)
        {
            var agent = new Agent { Title = title, AgentTypeID = 1, Priority = 10 };
            BaseConnect.BaseModel.Agent.Add(agent);
            BaseConnect.BaseModel.SaveChanges();
            foreach (int count in sales)
            {
                BaseConnect.BaseModel.ProductSale.Add(new ProductSale { AgentID = agent.ID, ProductCount = count });
            }
            BaseConnect.BaseModel.SaveChanges();
            return agent;
        }

        [Fact]
        public void AgentsAndTypesLoad()
        {
            Agent agent = AddAgent("Загрузка");
            Assert.Contains(agent.ID, BaseConnect.BaseModel.Agent.Select(x => x.ID).ToList());
            // GetTypeIndex turns combo index i into type ID i + 1.
            var types = BaseConnect.BaseModel.AgentType.ToList();
            // Expects exactly six seeded types with these titles, and their IDs running 1 to 6 in
            // the same order.
            Assert.Equal(new[] { "ЗАО", "МКК", "МФО", "ОАО", "ООО", "ПАО" }, types.Select(x => x.Title));
            Assert.Equal(Enumerable.Range(1, 6), types.Select(x => x.ID));
        }

        [Fact]
        public void ProductionSaleSumsTheAgentsSales()
        {
            // Sales of 5 and 7 sum to 12; an agent with no sales gives 0.
            Assert.Equal(12, AddAgent("Продажи", 5, 7).GetProductionSale);
            Assert.Equal(0, AddAgent("Без продаж").GetProductionSale);
        }

        [Fact]
        public void AddedAgentIsSavedWithItsFields()
        {
            var agent = new Agent
            {
                Title = "Новый", AgentTypeID = 5, Address = "Москва", INN = "7701234567", KPP = "770101001",
                DirectorName = "Иванов", Phone = "+7 495 000-00-00", Email = "a@b.ru", Logo = "/agents/a.png", Priority = 3
            };
            BaseConnect.BaseModel.Agent.Add(agent);
            BaseConnect.BaseModel.SaveChanges();

            // Single throws unless exactly one row has this ID.
            Agent saved = new AgentsEntities().Agent.Single(x => x.ID == agent.ID);
            Assert.Equal(("Новый", 5, "Москва", "7701234567", "770101001"), (saved.Title, saved.AgentTypeID, saved.Address, saved.INN, saved.KPP));
            Assert.Equal(("Иванов", "+7 495 000-00-00", "a@b.ru", "/agents/a.png", 3), (saved.DirectorName, saved.Phone, saved.Email, saved.Logo, saved.Priority));
        }

        [Fact]
        public void EditedFieldLasts()
        {
            Agent agent = AddAgent("До правки");
            agent.Title = "После правки";
            // The agent is still tracked by the shared context, so changing Title and saving
            // writes an update.
            BaseConnect.BaseModel.SaveChanges();
            Assert.Equal("После правки", new AgentsEntities().Agent.Single(x => x.ID == agent.ID).Title);
        }

        [Fact]
        public void RemovedAgentTakesItsSales()
        {
            Agent agent = AddAgent("Удаляемый", 4);
            BaseConnect.BaseModel.Agent.Remove(agent);
            BaseConnect.BaseModel.SaveChanges();
            // Both checks go through a new context, so they query the database and not the shared
            // context's tracked rows.
            var fresh = new AgentsEntities();
            Assert.False(fresh.Agent.Any(x => x.ID == agent.ID));
            Assert.False(fresh.ProductSale.Any(x => x.AgentID == agent.ID));
        }
    }
}
