<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the documentation tools' table of contents transform (vs2005 style): namespaces, under each the
     types its elements list, under each type the members its elements list, by name. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:key name="api" match="/reflection/apis/api" use="@id" />
  <xsl:template match="/">
    <topics>
      <xsl:apply-templates select="/reflection/apis/api[apidata/@group='namespace']">
        <xsl:sort select="apidata/@name" />
      </xsl:apply-templates>
    </topics>
  </xsl:template>
  <xsl:template match="api">
    <topic id="{@id}" file="{file/@name}">
      <xsl:apply-templates select="key('api', elements/element/@api)[apidata/@group != 'namespace']">
        <xsl:sort select="apidata/@name" />
      </xsl:apply-templates>
    </topic>
  </xsl:template>
</xsl:stylesheet>
