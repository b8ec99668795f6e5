/*
 * Translates between client platforms and their fixed login pairs from Credentials.
 * GetApplicationCredentials builds the ClientVerifyDTO for a platform, and GetApplicationIdentity
 * reverses it by matching the pair back to an ApplicationIDs value. Only Username and Password are
 * set or read; DataVersionID and AppVersion stay at 0.
 */
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Common.Models.Views;

namespace Valtara.ElsaVia.Common
{
    public class Manager
    {
        /// <summary>
        /// An ID with no branch, such as a cast of 0, returns a DTO whose Username and Password
        /// stay null.
        /// </summary>
        public static ClientVerifyDTO GetApplicationCredentials(ApplicationIDs applicationID)
        {
            ClientVerifyDTO dto = new ClientVerifyDTO();
            if (applicationID == ApplicationIDs.Android)
            {
                dto.Username = Credentials.ANDROID_USERNAME;
                dto.Password = Credentials.ANDROID_PASSWORD;
            }
            else if (applicationID == ApplicationIDs.iOS)
            {
                dto.Username = Credentials.IOS_USERNAME;
                dto.Password = Credentials.IOS_PASSWORD;
            }
            else if (applicationID == ApplicationIDs.WPF)
            {
                dto.Username = Credentials.WPF_USERNAME;
                dto.Password = Credentials.WPF_PASSWORD;
            }
            return dto;
        }

        /// <summary>
        /// Both fields must match the same platform's pair under ordinal string equality. Any
        /// mismatch, including null fields, returns null, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static ApplicationIDs? GetApplicationIdentity(ClientVerifyDTO clientVerifyDTO)
        {
            if (clientVerifyDTO.Username == Credentials.ANDROID_USERNAME
                && clientVerifyDTO.Password == Credentials.ANDROID_PASSWORD)
            {
                return ApplicationIDs.Android;
            }
            if (clientVerifyDTO.Username == Credentials.IOS_USERNAME
                && clientVerifyDTO.Password == Credentials.IOS_PASSWORD)
            {
                return ApplicationIDs.iOS;
            }
            if (clientVerifyDTO.Username == Credentials.WPF_USERNAME
                && clientVerifyDTO.Password == Credentials.WPF_PASSWORD)
            {
                return ApplicationIDs.WPF;
            }
            return null;
        }
    }
}
