/*
 * A subclass of ProjectActiveAccount that adds only a parameterless constructor.
 */
namespace GALBERA.VDS.Bussiness.Active
{
    public class ProjectAccountV1:ProjectActiveAccount  
    {
        public ProjectAccountV1()
        {
        }


    }
}
