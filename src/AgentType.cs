/*
 * Agent type lookup row: a numeric ID and a title such as ООО.
 */
namespace ExamTry
{
    public class AgentType
    {
        public int ID { get; set; }
        public string Title { get; set; }
    }
}
