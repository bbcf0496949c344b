/*
 * Turns wcl library error codes into the names of their constants, for messages and logs. GetText
 * looks a code up in a fixed table that is built once, when the class is first used. A code not in
 * the table comes back as its decimal digits instead, so callers always get some text back for any
 * int. The text in each entry is exactly the name of the wcl.wclErrors constant it maps, spelled
 * as that constant is spelled. This lets a value such as the int result of WCL.Pair be shown in a
 * readable form.
 */
using System.Collections.Generic;

namespace PQProFramework.Wireless
{
    public static class WCLError
    {
        /// <summary>
        /// Keys are the numeric values of the wcl.wclErrors constants, so the table follows
        /// whatever values the referenced library defines. The collection initializer calls Add for
        /// each entry, so two constants sharing one value would make class initialization throw on
        /// first use. The entries span general, discovery, pairing, connection, OBEX,
        /// authenticator, USB, proximity, GSM, WiFi and monitoring codes; adding a code means
        /// adding one line here with the constant and its name.
        /// </summary>
        private static readonly
            Dictionary<int, string> CodeToText = new Dictionary<int, string>()
            {
                { wcl.wclErrors.WCL_E_SUCCESS, "WCL_E_SUCCESS" },
                { wcl.wclErrors.WCL_E_OUT_OF_RESOURCE, "WCL_E_OUT_OF_RESOURCE" },
                { wcl.wclErrors.WCL_E_INTERNAL, "WCL_E_INTERNAL" },
                { wcl.wclErrors.WCL_E_NOT_IMPLEMENTED, "WCL_E_NOT_IMPLEMENTED" },
                { wcl.wclErrors.WCL_E_FEATURE_NOT_SUPPORTED, "WCL_E_FEATURE_NOT_SUPPORTED" },
                { wcl.wclErrors.WCL_E_INVALID_ARGUMENT, "WCL_E_INVALID_ARGUMENT" },
                { wcl.wclErrors.WCL_E_API_LOADED, "WCL_E_API_LOADED" },
                { wcl.wclErrors.WCL_E_API_NOT_LOADED, "WCL_E_API_NOT_LOADED" },
                { wcl.wclErrors.WCL_E_TRANSPORT_NOT_AVAILABLE, "WCL_E_TRANSPORT_NOT_AVAILABLE" },
                { wcl.wclErrors.WCL_E_BLUETOOTH_API_NOT_AVAILABLE, "WCL_E_BLUETOOTH_API_NOT_AVAILABLE" },
                { wcl.wclErrors.WCL_E_DISCOVERY_NOT_STARTED, "WCL_E_DISCOVERY_NOT_STARTED" },
                { wcl.wclErrors.WCL_E_DISCOVERY_ACTIVE, "WCL_E_DISCOVERY_ACTIVE" },
                { wcl.wclErrors.WCL_E_ALREADY_PAIRED, "WCL_E_ALREADY_PAIRED" },
                { wcl.wclErrors.WCL_E_AUTHENTICATION_FAILED, "WCL_E_AUTHENTICATION_FAILED" },
                { wcl.wclErrors.WCL_E_CANCELLED_BY_USER, "WCL_E_CANCELLED_BY_USER" },
                { wcl.wclErrors.WCL_E_ACCESS_DENIED, "WCL_E_ACCESS_DENIED" },
                { wcl.wclErrors.WCL_E_NOT_CONNECTED, "WCL_E_NOT_CONNECTED" },
                { wcl.wclErrors.WCL_E_CONNECTION_ACTIVE, "WCL_E_CONNECTION_ACTIVE" },
                { wcl.wclErrors.WCL_E_CONNECTION_EXISTS, "WCL_E_CONNECTION_EXISTS" },
                { wcl.wclErrors.WCL_E_TIMEOUT, "WCL_E_TIMEOUT" },
                { wcl.wclErrors.WCL_E_SERVICE_NOT_FOUND, "WCL_E_SERVICE_NOT_FOUND" },
                { wcl.wclErrors.WCL_E_UNABLE_CONNECT, "WCL_E_UNABLE_CONNECT" },
                { wcl.wclErrors.WCL_E_CONNECTION_REJECTED, "WCL_E_CONNECTION_REJECTED" },
                { wcl.wclErrors.WCL_E_CONNECTION_TERMINATED, "WCL_E_CONNECTION_TERMINATED" },
                { wcl.wclErrors.WCL_E_OBEX_ACTIVE, "WCL_E_OBEX_ACTIVE" },
                { wcl.wclErrors.WCL_E_OBEX_OPERATION_IN_PROGRESS, "WCL_E_OBEX_OPERATION_IN_PROGRESS" },
                { wcl.wclErrors.WCL_E_OBEX_NOT_ACTIVE, "WCL_E_OBEX_NOT_ACTIVE" },
                { wcl.wclErrors.WCL_E_OBEX_NO_CONTENT, "WCL_E_OBEX_NO_CONTENT" },
                { wcl.wclErrors.WCL_E_OBEX_OPERATION_NOT_ACTIVE, "WCL_E_OBEX_OPERATION_NOT_ACTIVE" },
                { wcl.wclErrors.WCL_E_OBEX_RESET_CONTENT, "WCL_E_OBEX_RESET_CONTENT" },
                { wcl.wclErrors.WCL_E_OBEX_NON_AUTHORITATIVE, "WCL_E_OBEX_NON_AUTHORITATIVE" },
                { wcl.wclErrors.WCL_E_OBEX_PARTIAL_CONTENT, "WCL_E_OBEX_PARTIAL_CONTENT" },
                { wcl.wclErrors.WCL_E_OBEX_MULTIPLE_CHOISES, "WCL_E_OBEX_MULTIPLE_CHOISES" },
                { wcl.wclErrors.WCL_E_OBEX_MOVED_PERMANENTLY, "WCL_E_OBEX_MOVED_PERMANENTLY" },
                { wcl.wclErrors.WCL_E_OBEX_MOVED_TEMPORARY, "WCL_E_OBEX_MOVED_TEMPORARY" },
                { wcl.wclErrors.WCL_E_OBEX_SEE_OTHER, "WCL_E_OBEX_SEE_OTHER" },
                { wcl.wclErrors.WCL_E_OBEX_NOT_MODIFIED, "WCL_E_OBEX_NOT_MODIFIED" },
                { wcl.wclErrors.WCL_E_OBEX_USE_PROXY, "WCL_E_OBEX_USE_PROXY" },
                { wcl.wclErrors.WCL_E_OBEX_BAD_REQUEST, "WCL_E_OBEX_BAD_REQUEST" },
                { wcl.wclErrors.WCL_E_OBEX_UNAUTHORIZED, "WCL_E_OBEX_UNAUTHORIZED" },
                { wcl.wclErrors.WCL_E_OBEX_PAYMENT_REQUIRED, "WCL_E_OBEX_PAYMENT_REQUIRED" },
                { wcl.wclErrors.WCL_E_OBEX_FORBIDDEN, "WCL_E_OBEX_FORBIDDEN" },
                { wcl.wclErrors.WCL_E_OBEX_NOT_FOUND, "WCL_E_OBEX_NOT_FOUND" },
                { wcl.wclErrors.WCL_E_OBEX_METHOD_NOT_ALLOWED, "WCL_E_OBEX_METHOD_NOT_ALLOWED" },
                { wcl.wclErrors.WCL_E_OBEX_NOT_ACCEPTABLE, "WCL_E_OBEX_NOT_ACCEPTABLE" },
                { wcl.wclErrors.WCL_E_OBEX_PROXY_AUTHENTICATION_REQUIRED, "WCL_E_OBEX_PROXY_AUTHENTICATION_REQUIRED" },
                { wcl.wclErrors.WCL_E_OBEX_REQUEST_TIME_OUT, "WCL_E_OBEX_REQUEST_TIME_OUT" },
                { wcl.wclErrors.WCL_E_OBEX_CONFLICT, "WCL_E_OBEX_CONFLICT" },
                { wcl.wclErrors.WCL_E_OBEX_GONE, "WCL_E_OBEX_GONE" },
                { wcl.wclErrors.WCL_E_OBEX_LENGTH_REQUIRED, "WCL_E_OBEX_LENGTH_REQUIRED" },
                { wcl.wclErrors.WCL_E_OBEX_PRECONDITION_FAILED, "WCL_E_OBEX_PRECONDITION_FAILED" },
                { wcl.wclErrors.WCL_E_OBEX_REQUIESTED_ENTITY_TOO_LARGE, "WCL_E_OBEX_REQUIESTED_ENTITY_TOO_LARGE" },
                { wcl.wclErrors.WCL_E_OBEX_REQUEST_URL_TOO_LARGE, "WCL_E_OBEX_REQUEST_URL_TOO_LARGE" },
                { wcl.wclErrors.WCL_E_OBEX_UNSUPPORTED_MEDIA_TYPE, "WCL_E_OBEX_UNSUPPORTED_MEDIA_TYPE" },
                { wcl.wclErrors.WCL_E_OBEX_INTERNAL_SERVER_ERROR, "WCL_E_OBEX_INTERNAL_SERVER_ERROR" },
                { wcl.wclErrors.WCL_E_OBEX_NOT_IMPLEMENTED, "WCL_E_OBEX_NOT_IMPLEMENTED" },
                { wcl.wclErrors.WCL_E_OBEX_BAD_GATEWAY, "WCL_E_OBEX_BAD_GATEWAY" },
                { wcl.wclErrors.WCL_E_OBEX_SERVICES_UNAVAILABLE, "WCL_E_OBEX_SERVICES_UNAVAILABLE" },
                { wcl.wclErrors.WCL_E_OBEX_GATEWAY_TIME_OUT, "WCL_E_OBEX_GATEWAY_TIME_OUT" },
                { wcl.wclErrors.WCL_E_OBEX_HTTP_VERSION_NOT_SUPPORTED, "WCL_E_OBEX_HTTP_VERSION_NOT_SUPPORTED" },
                { wcl.wclErrors.WCL_E_OBEX_DATABASE_FULL, "WCL_E_OBEX_DATABASE_FULL" },
                { wcl.wclErrors.WCL_E_OBEX_DATABASE_LOCKED, "WCL_E_OBEX_DATABASE_LOCKED" },
                { wcl.wclErrors.WCL_E_OBEX_UNKNOWN, "WCL_E_OBEX_UNKNOWN" },
                { wcl.wclErrors.WCL_E_AUTHENTICATOR_ACTIVE, "WCL_E_AUTHENTICATOR_ACTIVE" },
                { wcl.wclErrors.WCL_E_AUTH_UNABLE_REGISTER_CALLBACK, "WCL_E_AUTH_UNABLE_REGISTER_CALLBACK" },
                { wcl.wclErrors.WCL_E_USB_MONITOR_ACTIVE, "WCL_E_USB_MONITOR_ACTIVE" },
                { wcl.wclErrors.WCL_E_PROXIMITY_SENDER_ACTIVE, "WCL_E_PROXIMITY_SENDER_ACTIVE" },
                { wcl.wclErrors.WCL_E_PROXIMITY_SENDER_RUNNING, "WCL_E_PROXIMITY_SENDER_RUNNING" },
                { wcl.wclErrors.WCL_E_PROXIMITY_INVALID_SEND_RADIO, "WCL_E_PROXIMITY_INVALID_SEND_RADIO" },
                { wcl.wclErrors.WCL_E_PROXIMITY_INVALID_DISCOVERY_RADIO, "WCL_E_PROXIMITY_INVALID_DISCOVERY_RADIO" },
                { wcl.wclErrors.WCL_E_PROXIMITY_FILE_UNAVAILABLE, "WCL_E_PROXIMITY_FILE_UNAVAILABLE" },
                { wcl.wclErrors.WCL_E_GSM_ERROR_EXECUTE_AT_COMMAND, "WCL_E_GSM_ERROR_EXECUTE_AT_COMMAND" },
                { wcl.wclErrors.WCL_E_GSM_OPERATION_IN_PROGRESS, "WCL_E_GSM_OPERATION_IN_PROGRESS" },
                { wcl.wclErrors.WCL_E_WIFI_MANAGER_ACTIVE, "WCL_E_WIFI_MANAGER_ACTIVE" },
                { wcl.wclErrors.WCL_E_WIFI_MANAGER_NOT_ACTIVE, "WCL_E_WIFI_MANAGER_NOT_ACTIVE" },
                { wcl.wclErrors.WCL_E_WIFI_MANAGER_EXISTS, "WCL_E_WIFI_MANAGER_EXISTS" },
                { wcl.wclErrors.WCL_E_WIFI_MANAGER_NOT_FOUND, "WCL_E_WIFI_MANAGER_NOT_FOUND" },
                { wcl.wclErrors.WCL_E_WIFI_NO_DATA, "WCL_E_WIFI_NO_DATA" },
                { wcl.wclErrors.WCL_E_WIFI_UNABLE_SET_CALLBACK, "WCL_E_WIFI_UNABLE_SET_CALLBACK" },
                { wcl.wclErrors.WCL_E_MONITORING_ACTIVE, "WCL_E_MONITORING_ACTIVE" }
            };

        /// <summary>
        /// Returns the constant name for a known code, such as "WCL_E_TIMEOUT" for
        /// wcl.wclErrors.WCL_E_TIMEOUT, and the code's digits for anything else. It does not look
        /// at which part of the library produced the code.
        /// </summary>
        public static string GetText(int TheCode)
        {
            // The numeric text is the default, so a hit only has to overwrite it. For an int, the
            // current culture affects only the negative sign.
            string Return = TheCode.ToString();
            // On a miss, Return keeps the digits, so an unmapped code 12345 gives "12345".
            if (CodeToText.ContainsKey(TheCode))
            {
                Return = CodeToText[TheCode];
            }
            // The result is never null: either a table entry or the number's own text.
            return Return;
        }
    }
}
