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

/* acedPostCommand: queues the command string on the host's command line, where it runs once the
 * running command has ended. The stand-in's managed side hands in the function that queues it
 * (StandInSetPostCommand); Mono's dll map gives the decorated C++ name of the export this plain
 * name, which an ELF export cannot carry. The string comes as UTF-8 (CharSet.Auto under Mono). */
static void (*post_command)(const char *);

void StandInSetPostCommand(void (*queue)(const char *))
{
    post_command = queue;
}

_Bool acedPostCommand(const char *expression)
{
    if (!post_command) {
        return 0;
    }
    post_command(expression);
    return 1;
}
