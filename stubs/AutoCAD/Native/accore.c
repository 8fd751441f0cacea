/* Stand-in for the functions of AutoCAD's native core (accore.dll) that the parts call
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

/* acedPostCommand: posts a command string to the active drawing, where an empty string cancels the
 * command in progress. The stand-in host runs one command after the other, so none is in progress
 * when a plug-in calls it: the cancel is accepted at once (true). Its decorated 64-bit export name
 * cannot be an ELF symbol; the parts' .dll.config maps it here (dllentry). */
int acedPostCommand(const unsigned short *expr)
{
    (void)expr;
    return 1;
}
