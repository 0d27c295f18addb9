using System;
namespace RalneVo.CadGeos.v2
{
    /// <summary>
    /// classi per Rettangoli
    /// </summary>
    public static class CadRect
    {
        /// <summary>
        /// Test se il primo rettangolo è completamento all'interno del secondo (stessa cota)
        /// </summary>
        /// <param name="rect1">Primo rettangolo</param>
        /// <param name="rect2">Secondo rettangolo</param>
        /// <returns>True se il primo rettangolo è completamento racchiuso all'interno del secondo</returns>
        public static bool RectInRect(CAD_RECT2D rect1, CAD_RECT2D rect2)
        {
            return rect1.RectInRect(rect2);
        }
        /// <summary>
        /// Test se il primo rettangolo è completamento all'interno del secondo
        /// </summary>
        /// <param name="rect1">Primo rettangolo</param>
        /// <param name="rect2">Secondo rettangolo</param>
        /// <returns>True se il primo rettangolo è completamento racchiuso all'interno del secondo</returns>
        public static bool RectInRect(CAD_RECT3D rect1, CAD_RECT3D rect2)
        {
            return rect1.RectInRect(rect2);
        }
        /// <summary>
        /// Test se il primo rettangolo è completamento esterno al secondo (stessa cota)
        /// </summary>
        /// <param name="rect1">Primo rettangolo</param>
        /// <param name="rect2">Secondo rettangolo</param>
        /// <returns>True se il primo rettangolo è completamento esterno al secondo</returns>
        public static bool RectOutRect(CAD_RECT2D rect1, CAD_RECT2D rect2)
        {
            return rect1.RectOutRect(rect2);
        }
        /// <summary>
        /// Test se il primo rettangolo è completamento esterno al secondo
        /// </summary>
        /// <param name="rect1">Primo rettangolo</param>
        /// <param name="rect2">Secondo rettangolo</param>
        /// <returns>True se il primo rettangolo è completamento esterno al secondo</returns>
        public static bool RectOutRect(CAD_RECT3D rect1, CAD_RECT3D rect2)
        {
            return rect1.RectOutRect(rect2);
        }
        /// <summary>
        /// Ruota il rettangolo di ingombro attorno ad un punto
        /// </summary>
        /// <param name="angType">Tipo angolo</param>
        /// <param name="rect">Rettangolo oggetto</param>
        /// <param name="pnt">Punto riferimento rotazione</param>
        /// <param name="ang">Angolo di rotazione</param>
        /// <param name="rectOut">Rettangolo di ingombro risultato</param>
        /// <returns>0-Errore, 1-OK</returns>
        public static Int16 RectRotate(CAD_ANGLE angType, CAD_RECT2D rect, CAD_PNT2D pnt, double ang, ref CAD_RECT2D rectOut)
        {
            // Rotating only the two opposite corners is not enough, because after rotation the box
            // can be wider than either diagonal, so all four corners are rotated.
            CAD_PNT2D pnt1 = new CAD_PNT2D(rect.llc.x, rect.llc.y);
            CadPnt.Pnt2dRotate(angType, pnt, ang, ref pnt1);
            CAD_PNT2D pnt2 = new CAD_PNT2D(rect.llc.x, rect.urc.y);
            CadPnt.Pnt2dRotate(angType, pnt, ang, ref pnt2);
            CAD_PNT2D pnt3 = new CAD_PNT2D(rect.urc.x, rect.urc.y);
            CadPnt.Pnt2dRotate(angType, pnt, ang, ref pnt3);
            CAD_PNT2D pnt4 = new CAD_PNT2D(rect.urc.x, rect.llc.y);
            CadPnt.Pnt2dRotate(angType, pnt, ang, ref pnt4);

            // Each of the two boxes is built from two rotated corners. Which corners are paired
            // does not matter, because RectAdd merges both boxes into the result.
            CAD_RECT2D rectA = new CAD_RECT2D(pnt1.x, pnt1.y, pnt2.x, pnt2.y);
            CAD_RECT2D rectB = new CAD_RECT2D(pnt3.x, pnt3.y, pnt4.x, pnt4.y);
            // The result is the axis-aligned box around the rotated corners, so it is usually
            // larger than the input. For example, a 10x10 box rotated 45 degrees gives about
            // 14.14x14.14.
            rectOut.RectAdd(rectA, rectB);
            // The method always returns 1. No input is rejected here.
            return 1;
        }
        /// <summary>
        /// Effetua il mirror di un rettangolo
        /// </summary>
        /// <param name="rect">Rettangolo oggetto</param>
        /// <param name="lin">Retta di mirror</param>
        /// <param name="rectOut">Rettangolo di ingombro risultato</param>
        /// <returns>0-Errore, 1-OK</returns>
        public static Int16 RectMirror(CAD_RECT2D rect, CAD_LINE2D lin, ref CAD_RECT2D rectOut)
        {
            // As with rotation, all four corners are mirrored, because a line that is not
            // axis-aligned moves each corner differently.
            CAD_PNT2D pnt1 = new CAD_PNT2D(rect.llc.x, rect.llc.y);
            // The same variable is passed as both the source and the ref target, so the corner is
            // overwritten in place.
            CadPnt.PntMirror(pnt1, lin, ref pnt1);
            CAD_PNT2D pnt2 = new CAD_PNT2D(rect.llc.x, rect.urc.y);
            CadPnt.PntMirror(pnt2, lin, ref pnt2);
            CAD_PNT2D pnt3 = new CAD_PNT2D(rect.urc.x, rect.urc.y);
            CadPnt.PntMirror(pnt3, lin, ref pnt3);
            CAD_PNT2D pnt4 = new CAD_PNT2D(rect.urc.x, rect.llc.y);
            CadPnt.PntMirror(pnt4, lin, ref pnt4);
            CAD_RECT2D rectA = new CAD_RECT2D(pnt1.x, pnt1.y, pnt2.x, pnt2.y);
            CAD_RECT2D rectB = new CAD_RECT2D(pnt3.x, pnt3.y, pnt4.x, pnt4.y);
            // The result is the bounding box of the four mirrored corners. Only the footprint is
            // kept, and orientation is lost.
            rectOut.RectAdd(rectA, rectB);
            return 1;
        }
    }
}
