/*
 * One sale row: how many products the agent with AgentID sold.
 */
namespace ExamTry
{
    public class ProductSale
    {
        public int ID { get; set; }
        public int AgentID { get; set; }
        public int ProductCount { get; set; }
    }
}
