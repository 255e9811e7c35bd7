/* Stand-in for the Windows kernel32.dll and User32.dll calls that Kernel32NativeAPI declares,
   for machines without Windows. The build compiles it into shared objects named kernel32.dll
   and User32.dll. Libraries are loaded through dlopen, and there are no windows. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
	uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

/* UTF-16 to a new UTF-8 string, which the caller frees. */
static char *utf8(const uint16_t *s)
{
	size_t n = 0, o = 0;
	char *r;
	while (s[n])
		n++;
	r = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++)
	{
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80)
			r[o++] = (char)c;
		else if (c < 0x800)
		{
			r[o++] = (char)(0xC0 | c >> 6);
			r[o++] = (char)(0x80 | (c & 0x3F));
		}
		else if (c < 0x10000)
		{
			r[o++] = (char)(0xE0 | c >> 12);
			r[o++] = (char)(0x80 | (c >> 6 & 0x3F));
			r[o++] = (char)(0x80 | (c & 0x3F));
		}
		else
		{
			r[o++] = (char)(0xF0 | c >> 18);
			r[o++] = (char)(0x80 | (c >> 12 & 0x3F));
			r[o++] = (char)(0x80 | (c >> 6 & 0x3F));
			r[o++] = (char)(0x80 | (c & 0x3F));
		}
	}
	r[o] = 0;
	return r;
}

void *LoadLibraryA(const char *path)
{
	return dlopen(path, RTLD_NOW);
}

void *LoadLibraryW(const uint16_t *path)
{
	char *p = utf8(path);
	void *h = dlopen(p, RTLD_NOW);
	free(p);
	return h;
}

void *GetModuleHandleW(const uint16_t *name)
{
	char *p;
	void *h;
	if (name == NULL)
		return dlopen(NULL, RTLD_NOW);
	p = utf8(name);
	h = dlopen(p, RTLD_NOW | RTLD_NOLOAD);
	free(p);
	return h;
}

void *GetProcAddress(void *module, const char *name)
{
	return dlsym(module, name);
}

/* Appends value with at least digits digits. */
static int number(uint16_t *text, int value, int digits)
{
	char d[8];
	int n = snprintf(d, sizeof(d), "%0*d", digits, value);
	for (int i = 0; i < n; i++)
		text[i] = (uint16_t)d[i];
	return n;
}

/* Pictures d, dd, M, MM, yy and yyyy; other characters are copied. */
int GetDateFormatW(uint32_t locale, uint32_t flags, const SYSTEMTIME *date, const uint16_t *format,
                   uint16_t *out, int size)
{
	static const uint16_t plain[] = {'M', '/', 'd', '/', 'y', 'y', 'y', 'y', 0};
	uint16_t text[256];
	int n = 0;
	const uint16_t *f = format ? format : plain;
	while (*f && n < (int)(sizeof(text) / sizeof(text[0])) - 8)
	{
		int run = 1;
		while (f[run] == f[0])
			run++;
		if (f[0] == 'd')
			n += number(text + n, date->wDay, run > 1 ? 2 : 1);
		else if (f[0] == 'M')
			n += number(text + n, date->wMonth, run > 1 ? 2 : 1);
		else if (f[0] == 'y')
			n += run > 2 ? number(text + n, date->wYear, 4) : number(text + n, date->wYear % 100, 2);
		else
			text[n++] = f[0], run = 1;
		f += run;
	}
	if (size == 0)
		return n + 1;
	if (n + 1 > size)
		return 0;
	memcpy(out, text, n * sizeof(uint16_t));
	out[n] = 0;
	return n + 1;
}

void *FindWindowExW(void *parent, void *childAfter, const uint16_t *className, const uint16_t *windowName)
{
	return NULL;
}
