/*
 * Names five gradient directions, including centered vertical and horizontal variants.
 */
namespace GarmeNo
{
  public enum GradientMode
  {
    Vertical = 0,
    VerticalCenter = 1,
    Horizontal = 2,
    HorizontalCenter = 3,
    Diagonal = 4,
  }
}
