/*
 * Checks credentials and resets passwords through the configured ASP.NET Membership provider,
 * mapping each boolean or null outcome to an ErrorCode and returning it wrapped in a
 * ResponseObject.
 */
using QuavoVio.Synergi.Common.Competitor;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web.Security;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
[ServiceContract]
public class AuthenticationService
{

    #region Authenticate

    [OperationContract]
    public ResponseObject Authenticate(string username, string password)
    {
        ErrorCode status = Membership.ValidateUser(username, password) ? ErrorCode.OperationSucceeded : ErrorCode.InvalidUserAndPassword;
        return new ResponseObject(status);
    }
    #endregion

    #region ResetPassword

    [OperationContract]
    public ResponseObject ResetPassword(string username)
    {
        ErrorCode status = ErrorCode.OperationSucceeded;

        MembershipUser user = Membership.GetUser(username);
        if (user != null)
        {
            // C# evaluates arguments left to right, so GetPassword reads the current password
            // before ResetPassword generates a new one; ChangePassword then receives both, and a
            // false result maps to UnknownError.
            status = user.ChangePassword(user.GetPassword(), user.ResetPassword()) ? ErrorCode.OperationSucceeded : ErrorCode.UnknownError;
        }
        else
        {
            status = ErrorCode.UserNotExist;
        }

        return new ResponseObject(status);
    }
    #endregion

}
