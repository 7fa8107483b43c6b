/*
 * Models an SVG document: background images, polylines, polygons, circles and embeds, plus the
 * root size and viewBox attributes. Serialize writes it to a file. The XmlSerializer attributes
 * describe an XML mapping, but Serialize builds the document by hand with LINQ to XML and does not
 * use them. PbiHelper.ExportImage fills x, y, viewBox, one image, polygons and circles, and then
 * calls Serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace Mitero.Common.Pbi
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.w3.org/2000/svg")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.w3.org/2000/svg", IsNullable = false)]
    public class SvgModel
    {

        /// <summary>
        /// Every list starts out empty so callers can Add to it straight away.
        /// </summary>
        public SvgModel()
        {
            Polygons = new List<SvgPolygon>();
            Polylines = new List<SvgPolyline>();
            Images = new List<SvgImage>();
            Circles = new List<SvgCircle>();
            Embeds = new List<SvgEmbed>();
        }

        public List<SvgPolyline> Polylines { get; set; }
        public List<SvgPolygon> Polygons { get; set; }

        public List<SvgImage> Images { get; set; }

        public List<SvgCircle> Circles { get; set; }

        public List<SvgEmbed> Embeds { get; set; }

        /// <summary>
        /// Serialize does not write x or y on the root element; only width, height and viewBox are
        /// emitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string width { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string viewBox { get; set; }


        /// <summary>
        /// Elements are written as images first, then polylines, polygons, circles and embeds.
        /// Because SVG paints later elements on top, the image forms the backdrop. Root size and
        /// viewBox attributes appear only when they are non-empty.
        /// </summary>
        public void Serialize(string fileName)
        {
            XNamespace xmlns = "http://www.w3.org/2000/svg";
            XNamespace xlink = "http://www.w3.org/1999/xlink";

            // Declares the default SVG namespace and the xlink prefix; the prefix is needed for
            // the image's xlink:href attribute.
            var root = new XElement(xmlns + "svg", new XAttribute("xmlns", xmlns.NamespaceName),
                                                   new XAttribute(XNamespace.Xmlns + "xlink", xlink.NamespaceName));

            if (!String.IsNullOrEmpty(width))
                root.Add(new XAttribute("width", width));

            if (!String.IsNullOrEmpty(height))
                root.Add(new XAttribute("height", height));

            if (!String.IsNullOrEmpty(viewBox))
                root.Add(new XAttribute("viewBox", viewBox));

            if (Images != null)
            {
                foreach (var image in Images)
                {
                    if (image != null)
                    {
                        // LINQ to XML ignores null content, so a null x, y, width or height is
                        // simply left out. href is always written, as an empty string when it is
                        // null.
                        root.Add(
            new XElement(
              xmlns + "image",
              new XAttribute(xlink + "href", image.href ?? ""),
                image.x != null ? new XAttribute("x", image.x) : null,
                image.y != null ? new XAttribute("y", image.y) : null,
                image.width != null ? new XAttribute("width", image.width) : null,
                image.height != null ? new XAttribute("height", image.height) : null

            )
          );
                    }
                }
            }

            if (Polylines != null)
            {
                foreach (var polyline in Polylines)
                {
                    if (polyline != null)
                    {
                        // Every polyline attribute is always written, with an empty string
                        // standing in for null. Id and Name appear as lowercase id and name.
                        root.Add(
            new XElement(
              xmlns + "polyline",
              new XAttribute("points", polyline.points ?? ""),
              new XAttribute("style", polyline.style ?? ""),
              new XAttribute("id", polyline.Id ?? ""),
              new XAttribute("name", polyline.Name ?? "")

            )
          );
                    }
                }

            }

            if (Polygons != null)
            {
                foreach (var polygon in Polygons)
                {
                    if (polygon != null)
                    {
                        root.Add(
            new XElement(
              xmlns + "polygon",
              new XAttribute("points", polygon.points ?? ""),
              new XAttribute("style", polygon.style ?? ""),
              new XAttribute("id", polygon.Id ?? ""),
              new XAttribute("name", polygon.Name ?? "")
            )
          );
                    }
                }

            }

            if (Circles != null)
            {
                foreach (var circle in Circles)
                {
                    if (circle != null)
                    {
                        // cx, cy and r have no fallback, so they must be non-null, because
                        // XAttribute rejects a null value. fill falls back to an empty string.
                        root.Add(
            new XElement(
              xmlns + "circle",
              new XAttribute("cx", circle.cx),
              new XAttribute("cy", circle.cy),
              new XAttribute("r", circle.r),
              new XAttribute("fill", circle.fill ?? ""),
              new XAttribute("id", circle.Id ?? ""),
              new XAttribute("name", circle.Name ?? "")
            )
          );
                    }
                }

            }

            if (Embeds != null)
            {
                foreach (var embed in Embeds)
                {
                    if (embed != null)
                    {
                        // Missing embed values default to x and y "0" and to a width and height of
                        // "100%".
                        root.Add(
            new XElement(
              xmlns + "embed",
              new XAttribute("src", embed.src ?? ""),
              new XAttribute("x", embed.x ?? "0"),
              new XAttribute("y", embed.y ?? "0"),
              new XAttribute("width", embed.width ?? "100%"),
              new XAttribute("height", embed.height ?? "100%"),
              new XAttribute("type", embed.type ?? "")
            )
          );
                    }
                }

            }

            // Writes the document to fileName and replaces any existing file.
            root.Save(fileName);
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.w3.org/2000/svg")]
    public class SvgPolyline
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string points { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string style { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }

    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.w3.org/2000/svg")]
    public class SvgPolygon
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string points { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string style { get; set; }

        public string Id { get; set; }
        public string Name { get; set; }

    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.w3.org/2000/svg")]
    public class SvgImage
    {

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified,
    Namespace = "http://www.w3.org/1999/xlink")]
        public string href { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string width { get; set; }
    }

    /// <summary>
    /// Its values are strings and are written verbatim by Serialize; r is the radius.
    /// </summary>
    public class SvgCircle
    {
        public string r { get; set; }
        public string cx { get; set; }
        public string cy { get; set; }
        public string fill { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Serialize fills in defaults for x, y, width and height when they are null.
    /// </summary>
    public class SvgEmbed
    {
        public string src { get; set; }
        public string x { get; set; }
        public string y { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public string type { get; set; }
    }
}
