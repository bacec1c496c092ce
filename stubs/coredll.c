/*
 * Stand-in do kernel do coletor (coredll.dll): só KernelIoControl com IOCTL_HAL_GET_DEVICEID,
 * compilado como libcoredll.so ao lado do exe. O ID vem desta máquina (/etc/machine-id, ou o
 * nome do host), nunca de uma constante; erros ficam em errno para Marshal.GetLastWin32Error.
 */
#include <errno.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define IOCTL_HAL_GET_DEVICEID ((0x101 << 16) | (21 << 2))
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define TAM_CABECALHO 20
#define TAM_ID 16

/* Lê os 16 bytes do ID: os 32 dígitos hex de /etc/machine-id, senão o nome do host. */
static void LeIdMaquina(unsigned char *id)
{
    char texto[64] = "";
    unsigned int byte;
    int i;
    FILE *arq = fopen("/etc/machine-id", "r");

    memset(id, 0, TAM_ID);
    if (arq != NULL && fgets(texto, sizeof(texto), arq) != NULL && strlen(texto) >= 2 * TAM_ID) {
        for (i = 0; i < TAM_ID && sscanf(texto + 2 * i, "%2x", &byte) == 1; i++)
            id[i] = (unsigned char)byte;
    } else {
        gethostname(texto, sizeof(texto));
        strncpy((char *)id, texto, TAM_ID);
    }
    if (arq != NULL)
        fclose(arq);
}

static void GravaInt(unsigned char *destino, int valor)
{
    memcpy(destino, &valor, 4);
}

int KernelIoControl(int codigo, void *entrada, int tamEntrada, unsigned char *saida, int tamSaida, int *retornados)
{
    int total = TAM_CABECALHO + TAM_ID;

    if (codigo != IOCTL_HAL_GET_DEVICEID) {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    if (tamSaida < total) {
        if (tamSaida >= 4)
            GravaInt(saida, total);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    /* Cabeçalho: tamanho, ID de fábrica (offset, bytes) e ID da plataforma (offset, bytes). */
    GravaInt(saida, total);
    GravaInt(saida + 4, TAM_CABECALHO);
    GravaInt(saida + 8, TAM_ID / 2);
    GravaInt(saida + 12, TAM_CABECALHO + TAM_ID / 2);
    GravaInt(saida + 16, TAM_ID / 2);
    LeIdMaquina(saida + TAM_CABECALHO);
    *retornados = total;
    return 1;
}
