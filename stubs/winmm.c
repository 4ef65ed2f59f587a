/* Stand-in for winmm's MCI sound device (not rebuilt here): it writes each command it is
   given to standard error and answers 0, so that zClasSc's voice-note calls run under Mono. */
#include <stdio.h>

int mciSendString(const char *command, char *returnString, int returnSize, void *hwndCallback)
{
	fprintf(stderr, "mciSendString: %s\n", command);
	if (returnString && returnSize > 0) returnString[0] = 0;
	return 0;
}
