/*
 * Lists three image name mask choices, numbered zero to two.
 */
namespace Aphelion4.Controls
    {
    public enum ImageNameMaskEnum
        {
        imFRowNCol, 

        imFColNRow, 

        imNRowxCol
        }
    }
