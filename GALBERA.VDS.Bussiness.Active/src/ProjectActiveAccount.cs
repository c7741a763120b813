namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// An account of the project (fleet) activation type.
    /// </summary>
    public class ProjectActiveAccount : ActiveAccount
    {
        public ProjectActiveAccount()
        {
            this._ActiveType = ActiveTypeEnum.Project;
        }
    }
}
