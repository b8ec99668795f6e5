/*
 * Connects the app with a remote REST service and the local database. Logging posts ignore their
 * outcome. List, visit and sample sends report success, and the list and sample sends clear their
 * local table only after success. A cloud update posts credentials to a verify endpoint; when
 * updates are available, the returned guid fetches the latest version data, ProcessData saves each
 * entity set under one lock, and then each resource file is downloaded into the images folder.
 * Seeding saves the same way from an embedded XML resource. Update results come back as
 * DataUpdateFinishedEventArgs holding an exception or a user message instead of being thrown.
 */
using Valtara.ElsaVia.Common;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Common.Models.Views;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace Valtara.ElsaVia.Shared.Shared.Managers
{
    public static class ServiceManager
    {
        public static bool? IsRunning = null;
        /// <summary>
        /// Guards ProcessData so that only one caller at a time writes entity sets and the version
        /// ID. The seed and cloud paths share this lock.
        /// </summary>
        private static object locker;

        static ServiceManager()
        {
            locker = new object();
        }

        public static void LogProductView(ProductViewDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/LogProductView", Method = Method.POST };
            request.AddObject(dto);
            // The outcome is discarded and failures are swallowed, so a logging problem never
            // reaches the caller.
            ProcessRequestIgnoreErrors(request);
        }

        public static void LogSearchResult(SearchResultDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/LogSearchResult", Method = Method.POST };
            request.AddObject(dto);
            ProcessRequestIgnoreErrors(request);
        }

        /// <summary>
        /// Allows quick imformative debugging of what is going on with Services
        /// without getting overwhelmed with spurious messages when a release build
        /// is active.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        [System.Diagnostics.ConditionalAttribute("DEBUG")]
        public static void WriteLine(string format, params object[] arg)
        {
            Console.WriteLine(format, arg);
        }

        /// <summary>
        /// A current data version ID of 0 is taken to mean that no data set has been loaded yet;
        /// any other value counts as loaded.
        /// </summary>
        public static bool IsInitialDataLoaded()
        {
            var currentDataVersionID = DataManager.GetCurrentDataVersionID();
            return currentDataVersionID != 0;
        }

        /// <summary>
        /// Reads and deserializes the embedded seed XML from the assembly containing
        /// ResourceManager on every call, so ProcessSeedXmlData and ProcessSeedImages each parse it
        /// separately.
        /// </summary>
        public static VersionDataViewModel GetSeedXmlData()
        {
            var assembly = Assembly.GetAssembly(typeof(ResourceManager));
            var xmlString = ResourceManager.GetEmbeddedResourceString(assembly, "SeedData.xml");
            return TransformXML(xmlString);
        }

        public static DataUpdateFinishedEventArgs ProcessSeedXmlData()
        {
            var e = new DataUpdateFinishedEventArgs();
            try
            {
                // ProcessData catches its own save errors, so this catch covers failures in
                // reading or deserializing the seed XML, which are reported on the fresh args
                // object.
                e = ProcessData(ServiceManager.GetSeedXmlData());
            }
            catch (Exception ex)
            {
                e.Exception = ex;
            }
            return e;
        }

        public static bool WriteResourceFileToDisk(string fileName)
        {
            try
            {
                var resourceImagesPath = ServiceManager.GetResourceImagesPath();
                var filePath = GetResourceFilePath(resourceImagesPath, fileName);
                // Existing files are left alone, so seeding never replaces an image already on
                // disk, such as one a cloud update wrote into the same folder. Any failure,
                // including a name rejected by GetResourceFilePath, yields false.
                if (File.Exists(filePath) == false)
                {
                    var assembly = Assembly.GetAssembly(typeof(ResourceManager));
                    var image = ResourceManager.GetEmbeddedResourceBytes(assembly, fileName);
                    System.IO.File.WriteAllBytes(filePath, image);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static DataUpdateFinishedEventArgs ProcessSeedImages()
        {
            var e = new DataUpdateFinishedEventArgs();
            try
            {
                var versionData = ServiceManager.GetSeedXmlData();
                // Every file is attempted even after a failure. Each failure overwrites
                // e.Exception, so only the last one is reported.
                foreach (var resourceFile in versionData.ResourceFiles)
                {
                    if (!WriteResourceFileToDisk(resourceFile.Name))
                        e.Exception = new IOException("The image " + resourceFile.Name + " could not be written.");
                }
            }
            catch(Exception ex)
            {
                // This includes a failure to read the seed XML, in which case no image is
                // attempted.
                e.Exception = ex;
            }
            return e;
        }

        /// <summary>
        /// Checks with the service whether updates exist and applies them. The returned args always
        /// carry a Response message for the user, and Exception is set only on failure paths.
        /// </summary>
        public static DataUpdateFinishedEventArgs ProcessCloudDataUpdates(ApplicationIDs applicationID, int appVersion, int dataVersionID)
        {
            var e = new DataUpdateFinishedEventArgs();
            try
            {
                // The host URL and client are created per call, so a changed service URL applies
                // to the next update.
                var hostUrl = GetHostUrl();
                var client = new RestClient(hostUrl);
                var request = new RestRequest { Resource = "/verify/verify", Method = Method.POST };
                // The credentials object is filled with the caller's app and data versions before
                // being sent as request parameters.
                ClientVerifyDTO clientVerifyDTO = Manager.GetApplicationCredentials(applicationID);
                clientVerifyDTO.AppVersion = appVersion;
                clientVerifyDTO.DataVersionID = dataVersionID;
                request.AddObject(clientVerifyDTO);
                var response = client.Execute<ClientVerifyViewModel>(request);
                var clientVerifyViewModel = response.Data;
                // If the response carries no data, this line throws and the outer catch reports
                // the exception's message. Response codes outside the named cases fall to default.
                var responseCode = (ResponseCodes)clientVerifyViewModel.ResponseCode;
                switch (responseCode)
                {
                    case ResponseCodes.ApplicationOutOfDate:
                        var hasNewVersion = "The current version of your application is out of date with the " +
                            "current build of the application. No data updates can be made until you upgrade.";
                        // The three refusal cases and default set ConfirmRequired to true and send
                        // no guid; the up-to-date case sets it false and returns the verify guid.
                        e.Response = new ClientVerifyDetailsViewModel() { Message = hasNewVersion, ConfirmRequired = true };
                        break;
                    case ResponseCodes.AuthenticationFailure:
                        var wasUnauthenticated = "The application could not be remotely authenticated, and therefore no " +
                            "data updates could be made. If this issue persists, look for upgrades first, and " +
                            "if that does not work seek technical help from Valtara.";
                        e.Response = new ClientVerifyDetailsViewModel() { Message = wasUnauthenticated, ConfirmRequired = true };
                        break;
                    case ResponseCodes.InvalidApplicationData:
                        var badInput = "The remote update service responded that it received invalid application data, so " +
                            "no updates could be made. If this issue persists, look for upgrades first, and " +
                            "if that does not work seek technical help from Valtara.";
                        e.Response = new ClientVerifyDetailsViewModel() { Message = badInput, ConfirmRequired = true };
                        break;
                    case ResponseCodes.NoUpdatesRequired:
                        var upToDate = "Your application is up to date and requires no updates";
                        e.Response = new ClientVerifyDetailsViewModel() { Message = upToDate, ConfirmRequired = false, Guid = clientVerifyViewModel.Guid};
                        break;
                    case ResponseCodes.UpdatesAvailable:
                        // The verify guid is handed to the private overload, which uses it to
                        // request both the version data and each resource file.
                        var saveResult = ProcessCloudDataUpdates(clientVerifyViewModel.Guid);
                        // A refused or failed update keeps its own message instead of the success one.
                        if (saveResult.Response != null || saveResult.ThrewException)
                        {
                            e.Exception = saveResult.Exception;
                            // The overload's own response is kept when it set one, as for a
                            // version ID of 0. Otherwise the exception's message is shown together
                            // with the verify guid.
                            e.Response = saveResult.Response ?? new ClientVerifyDetailsViewModel() { Message = saveResult.Exception.Message, ConfirmRequired = true, Guid = clientVerifyViewModel.Guid };
                            break;
                        }
                        // The new data version ID is the one from the saved version data, which
                        // ProcessData records on its result before saving anything.
                        e.Response = new ClientVerifyDetailsViewModel() 
                            { 
                                Message = "Updates have been processed.",
                                ConfirmRequired = false,
                                Guid = clientVerifyViewModel.Guid,
                                NewDataVersionID = saveResult.DataVersionID.Value
                            };
                        break;
                    default:
                        var guidFailure = "The remote update service could not properly process your request, so " +
                            "no updates could be made. If this issue persists, look for upgrades first, and " +
                            "if that does not work seek technical help from Valtara.";
                        e.Response = new ClientVerifyDetailsViewModel() { Message = guidFailure, ConfirmRequired = true };
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unexpected failures, such as network errors or a missing response, surface their
                // raw message with ConfirmRequired false.
                e.Exception = ex;
                e.Response = new ClientVerifyDetailsViewModel() { Message = ex.Message, ConfirmRequired = false };
            }
            return e;
        }

        #region SKU My List E-Mail Management Worker Task(s)

        /// <summary>
        /// Any other list type returns false without sending a request.
        /// </summary>
        public static bool SendTypeRequest(MyListTypes myListType, SKUEmailDTO dto)
        {
            if (myListType == MyListTypes.EmailMyItemList)
                return SendSKUEmailRequest(dto);
            else if (myListType == MyListTypes.MyBurLabels)
                return SendBurLabelFormRequest(dto);
            else if (myListType == MyListTypes.MyBurOrderForm)
                return SendBurOrderFormRequest(dto);
            else
                return false;
        }

        public static bool SendBurLabelFormRequest(SKUEmailDTO dto)
        {
            // AddBody with the JSON format sends the DTO as a JSON body, whereas the logging calls
            // add the DTO's properties as parameters through AddObject.
            var request = new RestRequest { Resource = "/Data/ProcessBurLabelFormRequest", Method = Method.POST, RequestFormat = DataFormat.Json };
            request.AddBody(dto);
            if (ProcessRequest(request))
            {
                // The local list is cleared only after the service accepts it, so a failed send
                // keeps the items for another attempt.
                DataManager.ClearTable("MyBurLabelFormSKUs");
                return true;
            }
            return false;
        }

        public static bool SendBurOrderFormRequest(SKUEmailDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/ProcessBurOrderFormRequest", Method = Method.POST, RequestFormat = DataFormat.Json };
            request.AddBody(dto);
            if (ProcessRequest(request))
            {
                DataManager.ClearTable("MyBurOrderFormSKUs");
                return true;
            }
            return false;
        }

        public static bool SendSKUEmailRequest(SKUEmailDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/ProcessSKUEmailList", Method = Method.POST, RequestFormat = DataFormat.Json };
            request.AddBody(dto);
            if (ProcessRequest(request))
            {
                DataManager.ClearTable("MyEmailSKUs");
                return true;
            }
            return false;
        }

        #endregion

        #region Rep Visit Request(s)
        /// <summary>
        /// Unlike the other sends, this one clears no local table on success.
        /// </summary>
        public static bool SendRepVisitRequest(RepVisitRequestDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/ProcessRepVisitRequest", Method = Method.POST, RequestFormat = DataFormat.Json };
            request.AddBody(dto);
            if (ProcessRequest(request))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Sample Request(s)
        /// <summary>
        /// Clears the sample products list only when the service accepts the request.
        /// </summary>
        public static bool SendSampleRequest(SampleRequestDTO dto)
        {
            var request = new RestRequest { Resource = "/Data/ProcessSampleRequest", Method = Method.POST, RequestFormat = DataFormat.Json };
            request.AddBody(dto);
            if (ProcessRequest(request))
            {
                DataManager.ClearTable("MySampleRequestProducts");
                return true;
            }
            return false;
        }
        #endregion

        #region XML Data Transformation and Count Methods, and Object-Save methods

        private static VersionDataViewModel TransformXML(string xmlString)
        {
            //we append the namespace because the deserializer cant handle enumerables (Arrays, Ienumeral, Etc)
            //on default namespaces. And since our namespaces are root (null namespace) the only way to get around this is
            //to ignore them and do the transform manually this way instead of letting the deserializer do it automatically.
            var serializer = new XmlSerializer(typeof(VersionDataViewModel), "xml.elsavia.com");
            var stringReader = new StringReader(xmlString);
            // XmlSerializer wraps malformed XML in an InvalidOperationException; the callers catch
            // it into their result's Exception.
            return (VersionDataViewModel)serializer.Deserialize(stringReader);
        }
        #endregion

        #region XML Service Methods

        /// <summary>
        /// Fetches the version data for a verify guid, saves it through ProcessData and then
        /// downloads its resource files. Images are fetched only when the save succeeded. One DTO
        /// is reused across files, with only its ResourceFileID changing each time.
        /// </summary>
        private static DataUpdateFinishedEventArgs ProcessCloudDataUpdates(string guid)
        {
            var e = new DataUpdateFinishedEventArgs();

            var guidDTO = new GuidDTO() { Guid = guid };
            var resourceFileDTO = new ResourceFileDTO() { Guid = guid };
            try
            {
                var hostUrl = GetHostUrl();
                var client = new RestClient(hostUrl);
                var request = new RestRequest { Resource = "/Data/GetLatestVersionData", Method = Method.POST };
                // The guid from the verify step is sent as a request parameter.
                request.AddObject(guidDTO);
                var response = client.Execute<VersionDataViewModel>(request);
                // A version ID of 0 returns early with a message and an empty guid, before the
                // database is touched.
                if(response.Data.DataVersionID == 0)
                {                    
                    e.Response = new ClientVerifyDetailsViewModel();
                    e.Response.Message = "Updates are available for your device but the remote service was unable to process ";
                    e.Response.Message += "them. This could be due to a bad session variable. Try to restart the application. ";
                    e.Response.Message += "If the problem persists please seek technical help from Valtara";
                    e.Response.ConfirmRequired = true;
                    e.Response.Guid = "";
                    return e;
                }
                else
                {
                    // The saved result replaces e, so its DataVersionID and any save exception
                    // become this method's result.
                    e = ProcessData(response.Data);//handles errors
                }
                if (!e.ThrewException)
                {
                    var resourcePath = GetResourceImagesPath();
                    foreach (var resourceFile in response.Data.ResourceFiles)
                    {
                        try
                        {
                            // A name outside the images folder throws here and is handled like any
                            // other download failure for that file.
                            var filePath = GetResourceFilePath(resourcePath, resourceFile.Name);
                            resourceFileDTO.ResourceFileID = resourceFile.ResourceFileID;
                            client = new RestClient(hostUrl);
                            request = new RestRequest { Resource = "/Data/GetResourceFile", Method = Method.POST };
                            request.AddObject(resourceFileDTO);
                            var resourceFileResponse = client.Execute<ResourceFileViewModel>(request);
                            // WriteAllBytes replaces any existing file, unlike
                            // WriteResourceFileToDisk, so updated images overwrite older copies
                            // with the same name.
                            System.IO.File.WriteAllBytes(filePath, Convert.FromBase64String(resourceFileResponse.Data.ImageAsBase64String));
                        }
                        catch (Exception ex)
                        {
                            // The other images are still fetched; the failure is reported afterwards.
                            e.Exception = ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures before or during the fetch, such as a missing response making the
                // DataVersionID check throw, are reported without a Response.
                e.Exception = ex;
            }
            return e;
        }
        #endregion

        #region Update Manager
        /// <summary>
        /// Saves every entity set of one version in a fixed order, all under locker. A null
        /// versionData returns an args object with nothing set. After each save,
        /// LastBusinessEntityType names that set, so on failure it names the last set that was
        /// saved: if saving Courses throws, it stays CourseCategory. The data version ID is stored
        /// last, only once every set has been saved, so a failed run leaves the previous version ID
        /// in place.
        /// </summary>
        public static DataUpdateFinishedEventArgs ProcessData(VersionDataViewModel versionData)
        {
            var e = new DataUpdateFinishedEventArgs();
            lock (locker)
            {
                if (versionData != null)
                {
                    try
                    {
                        // Set before any save so the caller learns the target version even when a
                        // later save fails.
                        e.DataVersionID = versionData.DataVersionID;
                        //Save the Blade Matches
                        FenreRoDatabase.SaveItemsUsingTemp<BladeMatch>(versionData.BladeMatches);
                        e.LastBusinessEntityType = BusinessEntityType.BladeMatch;
                        //Save the Brand Groupings
                        FenreRoDatabase.SaveItemsUsingTemp<BrandGrouping>(versionData.BrandGroupings);
                        e.LastBusinessEntityType = BusinessEntityType.BrandGrouping;
                        //Save the Brand Types
                        FenreRoDatabase.SaveItemsUsingTemp<BrandType>(versionData.BrandTypes);
                        e.LastBusinessEntityType = BusinessEntityType.BrandType;
                        //Save the Course Categories
                        FenreRoDatabase.SaveItemsUsingTemp<CourseCategory>(versionData.CourseCategories);
                        e.LastBusinessEntityType = BusinessEntityType.CourseCategory;
                        //Save the Courses
                        FenreRoDatabase.SaveItemsUsingTemp<Course>(versionData.Courses);
                        e.LastBusinessEntityType = BusinessEntityType.Course;
                        //Save the Distributors
                        FenreRoDatabase.SaveItemsUsingTemp<Distributor>(versionData.Distributors);
                        e.LastBusinessEntityType = BusinessEntityType.Distributor;
                        //Save the Grit Types
                        FenreRoDatabase.SaveItemsUsingTemp<GritType>(versionData.GritTypes);
                        e.LastBusinessEntityType = BusinessEntityType.GritType;
                        //Save the Grit Type Matches
                        FenreRoDatabase.SaveItemsUsingTemp<GritTypeMatch>(versionData.GritTypeMatches);
                        e.LastBusinessEntityType = BusinessEntityType.GritTypeMatch;
                        //Save the Manufacturers
                        FenreRoDatabase.SaveItemsUsingTemp<Manufacturer>(versionData.Manufacturers);
                        e.LastBusinessEntityType = BusinessEntityType.Manufacturer;
                        //Save the Match Types
                        FenreRoDatabase.SaveItemsUsingTemp<MatchType>(versionData.MatchTypes);
                        e.LastBusinessEntityType = BusinessEntityType.MatchType;
                        //Save the Packages
                        FenreRoDatabase.SaveItemsUsingTemp<Package>(versionData.Packages);
                        e.LastBusinessEntityType = BusinessEntityType.Package;
                        //Save the Products
                        FenreRoDatabase.SaveItemsUsingTemp<Product>(versionData.Products);
                        e.LastBusinessEntityType = BusinessEntityType.Product;
                        //Save the Product Promotions
                        FenreRoDatabase.SaveItemsUsingTemp<ProductPromotion>(versionData.ProductPromotions);
                        e.LastBusinessEntityType = BusinessEntityType.ProductPromotion;
                        //Save the Product Types
                        FenreRoDatabase.SaveItemsUsingTemp<ProductType>(versionData.ProductTypes);
                        e.LastBusinessEntityType = BusinessEntityType.ProductType;
                        //Save the Promotions
                        FenreRoDatabase.SaveItemsUsingTemp<Promotion>(versionData.Promotions);
                        e.LastBusinessEntityType = BusinessEntityType.Promotion;
                        //Save the Resource Files
                        FenreRoDatabase.SaveItemsUsingTemp<ResourceFile>(versionData.ResourceFiles);
                        e.LastBusinessEntityType = BusinessEntityType.ResourceFile;
                        //Save the ShankStyles
                        FenreRoDatabase.SaveItemsUsingTemp<ShankStyle>(versionData.ShankStyles);
                        e.LastBusinessEntityType = BusinessEntityType.ShankStyle;
                        //Save the Shank Style Matches
                        FenreRoDatabase.SaveItemsUsingTemp<ShankStyleMatch>(versionData.ShankStyleMatches);
                        e.LastBusinessEntityType = BusinessEntityType.ShankStyleMatch;
                        //Save the Shapes
                        FenreRoDatabase.SaveItemsUsingTemp<Shape>(versionData.Shapes);
                        e.LastBusinessEntityType = BusinessEntityType.Shape;
                        //Save the SKUs
                        FenreRoDatabase.SaveItemsUsingTemp<SKU>(versionData.SKUs);
                        e.LastBusinessEntityType = BusinessEntityType.SKU;
                        //Save the update data version and finish
                        FenreRoDatabase.UpdateCurrentDataVersionID(versionData.DataVersionID);

                    }
                    catch (Exception ex)
                    {
                        e.Exception = ex;
                    }
                }
            }
            return e;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A completed response whose body holds the service's error phrase counts as a failure, as
        /// do the Error and TimedOut statuses; any other outcome counts as success. Exceptions,
        /// including one from Contains when the content is null, yield false.
        /// </summary>
        private static bool ProcessRequest(RestRequest request)
        {
            try
            {
                var hostUrl = GetHostUrl();
                var client = new RestClient(hostUrl);
                var response = client.Execute(request);
                if ((response.ResponseStatus == ResponseStatus.Completed &&
                    response.Content.Contains("There was an error processing your request")) ||
                    response.ResponseStatus == ResponseStatus.Error ||
                    response.ResponseStatus == ResponseStatus.TimedOut)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool ProcessRequestIgnoreErrors(RestRequest request)
        {
            try
            {
                var hostUrl = GetHostUrl();
                var client = new RestClient(hostUrl);
                var response = client.Execute(request);
                // Only a Completed status counts as success; the HTTP status code and body are not
                // inspected.
                if (response.ResponseStatus == ResponseStatus.Completed)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The service address: ELSAVIA_SERVICE_URL when it is set, read at each request, else the
        /// maker's update service.
        /// </summary>
        private static string GetHostUrl()
        {
            var hostUrl = Environment.GetEnvironmentVariable("ELSAVIA_SERVICE_URL");
            return string.IsNullOrEmpty(hostUrl) ? "https://update-service.example/clientapi" : hostUrl;
        }

        public static string GetResourceImagesPath()
        {
            // The folder sits under the app's base directory and is created on first use, so
            // callers can write into it directly.
            var resourceImagesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ResourceImages\\");
            if (!Directory.Exists(resourceImagesPath))
            {
                Directory.CreateDirectory(resourceImagesPath);
            }
            return resourceImagesPath;
        }

        /// <summary>
        /// Resolves the file name against the images folder and rejects any result that falls
        /// outside it. A trailing separator is ensured first, so a sibling folder sharing the
        /// prefix, such as ResourceImagesOld, fails the check. Example: with base
        /// C:\App\ResourceImages\ and name ..\x.png, the path resolves to C:\App\x.png, which lacks
        /// the prefix and throws IOException. A rooted name replaces the base in Path.Combine and
        /// is rejected the same way.
        /// </summary>
        private static string GetResourceFilePath(string resourceImagesPath, string fileName)
        {
            var basePath = Path.GetFullPath(resourceImagesPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                basePath += Path.DirectorySeparatorChar;
            var filePath = Path.GetFullPath(Path.Combine(basePath, fileName));
            if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("The resource file name " + fileName + " does not lie within the resource images folder.");
            return filePath;
        }

        #endregion
    }
}
