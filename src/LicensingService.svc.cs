/*
 * Exposes a WCF service contract, with ASP.NET compatibility allowed, holding a single
 * parameterless operation, DoWork.
 */
using System.ServiceModel.Activation;
using System.ServiceModel;
using QuavoVio.Synergi.Common.Competitor;

[ServiceContract]
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class LicensingService
{
    [OperationContract]
    public void DoWork()
    {
       
    }
}
