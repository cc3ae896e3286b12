/*
 * Holds the fields of one agent row. It works out the agent's sold product total by querying the
 * ProductSale set of the shared static context, filtered on this agent's ID.
 */
using ExamTry.Patterns;
using System.Linq;

namespace ExamTry
{
    public class Agent
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public int AgentTypeID { get; set; }
        public string Address { get; set; }
        public string INN { get; set; }
        public string KPP { get; set; }
        public string DirectorName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Logo { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// Products sold by this agent: the sum of ProductCount over its ProductSale rows.
        /// </summary>
        public int GetProductionSale
        {
            get
            {
                // The query runs again on each read, so it counts sales saved through the shared
                // context. The tests expect 0 for an agent with no sales.
                return BaseConnect.BaseModel.ProductSale.Where(x => x.AgentID == ID).Sum(x => x.ProductCount);
            }
        }
    }
}
