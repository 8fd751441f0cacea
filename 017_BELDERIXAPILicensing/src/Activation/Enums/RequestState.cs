/*
 * Outcome states of a request; NotExecuted is zero, so it is the default value.
 */
namespace BELDERIX.API.Licensing.Activation.Enums;

public enum RequestState
{
	NotExecuted,
	Success,
	Unauthorized,
	NetworkError,
	UnknownError
}
