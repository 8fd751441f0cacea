/* Stand-in for the two functions of AutoCAD's native core (accore.dll) that the parts call
 * through DllImport. The stand-in drawing has no user coordinate system and a plan view at the
 * origin, so world, user and display coordinates are the same, and there is no screen to redraw. */
#define RTNORM 5100

int acedTrans(const double point[3], const void *from, const void *to, int disp, double result[3])
{
    (void)from; (void)to; (void)disp;
    result[0] = point[0];
    result[1] = point[1];
    result[2] = point[2];
    return RTNORM;
}

int acedRedraw(const long long *name, int mode)
{
    (void)name; (void)mode;
    return RTNORM;
}
