/*
 * Looks up a certificate by serial number in the current user's personal store and returns the
 * first match. It throws when the serial is blank or when no certificate matches.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace ElneRia.Classes.Utilitarias
{
    public static class CertificadoDigital
    {
        public static X509Certificate2 ObterCertificado(string numeroSerial)
        {
            if (string.IsNullOrWhiteSpace(numeroSerial))
            {
                throw new Exception("O nº de série do certificado não foi informado para a função ObterDoRepositorio!");
            }

            X509Certificate2 certificado = null;

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.MaxAllowed);

            foreach (X509Certificate2 x509 in store.Certificates)
            {
                // Both sides are upper-cased and compared ignoring case, so "ab12" finds a
                // certificate whose serial is "AB12". Certificates without a serial are skipped.
                if (x509.SerialNumber != null &&
                    x509.SerialNumber.ToUpper().Equals(numeroSerial.ToUpper(), StringComparison.InvariantCultureIgnoreCase))
                {
                    certificado = x509;
                    break;
                }
            }

            if (certificado == null)
            {
                throw new Exception(string.Format("Certificado digital nº {0} não encontrado!", numeroSerial.ToUpper()));
            }

            store.Close();

            return certificado;
        }
    }
}
