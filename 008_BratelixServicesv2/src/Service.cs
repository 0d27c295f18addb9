/*
 * Declares the public Service class, which has no members or behavior.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Bratelix.Services.v2
{
  public class Service
  {
  }
}
