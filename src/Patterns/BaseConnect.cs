/*
 * One static database context, shared by code reading BaseModel.
 */
namespace ExamTry.Patterns
{
    public class BaseConnect
    {
        public static AgentsEntities BaseModel = new AgentsEntities();
    }
}
