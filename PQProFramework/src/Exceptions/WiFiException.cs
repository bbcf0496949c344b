/*
 * Serializable exception type for Wi-Fi errors, with the three common constructors.
 */
using System;

namespace PQProFramework.Exceptions {
    [Serializable()]
    public class WiFiException : Exception {
        public WiFiException() {
        }
        public WiFiException(String message)
            : base(message) {
        }
        public WiFiException(String message, Exception inner)
            : base(message, inner) {
        }
    }
}
