/*
 * Exercises the request DTOs' Validate rules, the per-application credential round trip, the HTML
 * form of the icon glyphs, and the Shared helpers for byte serialization, stream reading and
 * embedded resources. None of these tests touch the catalogue database, so the class sits in no
 * collection and needs no fixture. Each rule test builds a request, changes one or a few fields
 * and compares the full list of messages, so both the wording and the order of messages are part
 * of what is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Json;
using Valtara.ElsaVia.Common;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// Job 22: Common's request rules and credentials, and the Shared helpers.
    /// </summary>
    public class CommonAndHelperTests
    {
        /// <summary>
        /// A request that passes every base rule; tests copy it and break one field at a time.
        /// </summary>
        private static BaseRequestDTO ValidRequest()
        {
            return new BaseRequestDTO { ContactName = "Pat Lee", Email = "pat@clinic.com", Phone = "555-0100" };
        }

        #region Request rules
        [Fact]
        public void BaseRequestRules()
        {
            Assert.Empty(ValidRequest().Validate());

            var empty = new BaseRequestDTO();
            // Practice name, address, city, postal code and state are optional, so an empty
            // request gives only these three messages, in this order.
            Assert.Equal(new[] { "Please enter a name", "Please enter a valid email address", "Please enter a phone number" }, empty.Validate());

            var tooLong = ValidRequest();
            tooLong.PracticeName = new string('p', 51);
            tooLong.ContactName = new string('c', 51);
            tooLong.Address = new string('a', 101);
            tooLong.City = new string('t', 21);
            tooLong.PostalCode = new string('9', 11);
            // 45 characters plus the six in "@x.com" make 51, one over the limit, as every other
            // field here is one over its own limit.
            tooLong.Email = new string('e', 45) + "@x.com";
            tooLong.Phone = new string('5', 21);
            Assert.Equal(new[]
            {
                "Practice name cannot be more than 50 characters", "Contact name cannot be more than 50 characters",
                "Address cannot be more than 100 characters", "City cannot be more than 20 characters",
                "Postal Code cannot be more than 10 characters", "Email cannot be more than 50 characters",
                "Phone cannot be more than 20 characters"
            }, tooLong.Validate());

            var badEmail = ValidRequest();
            badEmail.Email = "pat@clinic";
            Assert.Equal(new[] { "Please enter a valid email address" }, badEmail.Validate());
            // A plus sign in the local part and a longer top-level domain are accepted, whereas a
            // domain with no dot is refused.
            badEmail.Email = "pat+samples@clinic.dental";
            Assert.Empty(badEmail.Validate());

            var longState = ValidRequest();
            longState.State = "North Carolina Piedmont Region";
            Assert.Empty(longState.Validate());
            // A 30-character state raises no message; it is cut to its first 20 characters
            // instead.
            Assert.Equal("North Carolina Piedm", longState.State);
        }

        [Fact]
        public void SampleRequestNeedsOneToFiveProducts()
        {
            var none = new SampleRequestDTO { ContactName = "Pat Lee", Email = "pat@clinic.com", Phone = "555-0100" };
            Assert.Equal(new[] { "Please select at least one product to sample" }, none.Validate());

            // ProductIDs starts as an empty list rather than null, so it can be filled directly;
            // five products is the inclusive upper bound.
            none.ProductIDs.AddRange(new[] { 1, 2, 3, 4, 5 });
            Assert.Empty(none.Validate());

            none.ProductIDs.Add(6);
            Assert.Equal(new[] { "You cannot request more than 5 samples at a time." }, none.Validate());
        }

        [Fact]
        public void SKUEmailRules()
        {
            // With every field left at its default, all three messages appear, distributor first.
            Assert.Equal(new[] { "Please select a distributor", "Please select at least one SKU #", "Please enter a valid email address" }, new SKUEmailDTO().Validate());
            Assert.Equal(new[] { "Please enter a valid email address" },
                new SKUEmailDTO { DistributorID = 2, SKUIDs = new List<int> { 1 }, Email = "not an email" }.Validate());
        }

        [Fact]
        public void RepVisitRequestTakesTheBaseRules()
        {
            // Only the missing phone is reported, so this type adds no rule of its own to the base
            // ones.
            Assert.Equal(new[] { "Please enter a phone number" }, new RepVisitRequestDTO { ContactName = "Pat Lee", Email = "pat@clinic.com" }.Validate());
        }
        #endregion Request rules

        [Fact]
        public void EachApplicationsCredentialsNameItAgain()
        {
            // Every defined application's credentials must map back to that same application.
            foreach (ApplicationIDs applicationID in Enum.GetValues(typeof(ApplicationIDs)))
                Assert.Equal(applicationID, Manager.GetApplicationIdentity(Manager.GetApplicationCredentials(applicationID)));

            Assert.Null(Manager.GetApplicationIdentity(Manager.GetApplicationCredentials((ApplicationIDs)99)));
            // A username from one application with a password from another matches none, so the
            // pair must come from one application.
            Assert.Null(Manager.GetApplicationIdentity(new ClientVerifyDTO { Username = Credentials.WPF_USERNAME, Password = Credentials.IOS_PASSWORD }));
        }

        [Fact]
        public void FontAwesomeIconsAsHtml()
        {
            var html = new FontAwesomeIcons.Html();

            // The Html variant gives each glyph as a hexadecimal character reference.
            Assert.Equal("&#xf002;", html.Search);
            Assert.Equal("&#xf123;", html.StarHalf);
        }

        #region Helpers
        [Fact]
        public void ObjectBytesRoundTripAndForeignTypesAreRefused()
        {
            var result = new CompetitorProductWithMatchesViewModel("BD-4")
            {
                MatchTypeID = MatchTypeIDs.Close,
                CompetitorProduct = new ProductViewModel { ProductID = 503, Description = "Round", HeadDiameter = 1.4m },
                ValtaraProductIDMatches = new List<ValtaraProductIDMatch> { new ValtaraProductIDMatch { ProductID = 104, NumberOfBlades = 6 } },
                Stars = new List<char> { FontAwesomeIcons.StarFull, FontAwesomeIcons.StarEmpty }
            };

            // Comparing the JSON of both objects checks nested lists and values by content, not by
            // reference.
            var copy = result.ToByteArray().ToObjectOfT<CompetitorProductWithMatchesViewModel>();

            Assert.Equal(JsonSerializer.Serialize(result), JsonSerializer.Serialize(copy));
            Assert.Null(((object)null).ToByteArray());
            // Turning the bytes back into a StringBuilder must end in a SerializationException
            // rather than an object.
            Assert.Throws<SerializationException>(() => new StringBuilder("payload").ToByteArray().ToObjectOfT<StringBuilder>());
        }

        [Fact]
        public void ReadToEndReadsPastItsBufferAndPutsThePositionBack()
        {
            // Values wrap every 256, and starting at 123 shows that ReadToEnd still returns the
            // stream from its first byte.
            var bytes = Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray();
            var stream = new MemoryStream(bytes) { Position = 123 };

            Assert.Equal(bytes, stream.ReadToEnd());
            Assert.Equal(123, stream.Position);
        }

        [Fact]
        public void EmbeddedResourcesAreFoundByFileName()
        {
            var assembly = typeof(ResourceManager).Assembly;

            Assert.Contains("xml.elsavia.com", ResourceManager.GetEmbeddedResourceString(assembly, "SeedData.xml"));
            Assert.NotEmpty(ResourceManager.GetEmbeddedResourceBytes(assembly, "shape_round.png"));
            // An unknown name throws the base Exception type itself, as Assert.Throws requires the
            // exact type.
            Assert.Throws<Exception>(() => ResourceManager.GetEmbeddedResourceStream(assembly, "no_such_file.xml"));

            var twoAlike = typeof(CommonAndHelperTests).Assembly;
            var round = ResourceManager.GetEmbeddedResourceBytes(assembly, "shape_round.png");
            Assert.Equal(round, ResourceManager.GetEmbeddedResourceBytes(twoAlike, "Shape_Round.png"));
            // Lookup ignores case and surrounding whitespace, including a newline, so both names
            // give the same bytes as the shared assembly's file.
            Assert.Equal(round, ResourceManager.GetEmbeddedResourceBytes(twoAlike, "shape_round.png\n      "));
        }
        #endregion Helpers
    }
}
