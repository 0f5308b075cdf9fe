/*
 * Empty base class shared by the chart, home, initiative and report models.
 */
namespace ProjectManagement.Web.Models
{
    public class BaseModel
    {
        
    }
}
